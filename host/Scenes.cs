/*
 * Builds each scene's objects and public fields in code, and Engine.Load calls each builder with
 * loading set, so no Awake or OnEnable runs until the whole tree exists. Prefabs live under an
 * inactive Prefabs holder, so their scripts never wake, while copies made from them sit at the
 * root and do. Positions are world units measured against Host's ±1000 screen edge, so objects
 * parked at ±2000 or ±3000 stay off screen. Game also publishes its hand slots and throw spots in
 * the two static arrays.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The three scenes as the editor would hold them: objects, components and public fields. Art is
/// left blank; prefabs are kept under an inactive holder so that only their copies run.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Empty until Game runs, so Host's screen works on the splash and menu; after another scene
	/// loads they still hold the destroyed slots.
	/// </summary>
	public static Transform[] handSlots = new Transform[0];
	public static Transform[] throwSpots = new Transform[0];

	/// <summary>
	/// The index is the avatar number: Game tags Avatars[i] with i, and Menu uses the same names
	/// for the avatar buttons and ring children.
	/// </summary>
	static readonly string[] AvatarNames = { "Skeleton", "Girl", "Musician", "Shanab", "Driod", "Man", "Antar", "Mask", "Mafia", "Boy" };

	/// <summary>
	/// Twenty lines, handed to SceneManager.bitches in Game.
	/// </summary>
	static readonly string[] Taunts = {
		"يلا العب", "بسرعة شوي", "شو بتستنى", "نمت ولا شو", "العب يا بطل",
		"الورق ما بيلعب حاله", "خلصنا", "الوقت بيمشي", "فكر بسرعة", "ما في وقت",
		"العب ورقة", "وين رحت", "صحصح", "يا صبر", "دورك",
		"هيا بنا", "العب يا حبيبي", "طولت", "شد حيلك", "يلا يا شاطر" };

	public static void Splash()
	{
		new GameObject("Splash").AddComponent<StartingScene>().loadTimeOut = 10;
	}

	public static void Menu()
	{
		Transform prefabs = Inactive(new GameObject("Prefabs")).transform;
		GameObject root = new GameObject("Menu");
		MenuInput menu = root.AddComponent<MenuInput>();
		menu.menuSpeed = 0.5f;
		// Left and right lie beyond Host's ±1000 edge, so a menu placed there lists no buttons.
		menu.middlePos = Make("MiddlePos", root.transform, 0, 0).transform;
		menu.rightPos = Make("RightPos", root.transform, 2000, 0).transform;
		menu.leftPos = Make("LeftPos", root.transform, -2000, 0).transform;
		// Buttons stack down from y 500 in steps of 90: New at 500, Exit at 410; the eleven avatar
		// buttons end at -400.
		menu.MainMenu = MenuPrefab("MainMenu", prefabs, "New", "Exit");
		menu.PlaceMenu = MenuPrefab("PlaceMenu", prefabs, "Place1", "Place2", "Place3", "Place4", "BackToMenu");
		menu.AvatarMenu = MenuPrefab("AvatarMenu", prefabs, AvatarNames.Concat(new[] { "BackToPlace" }).ToArray());
		menu.DifficaultyMenu = MenuPrefab("DifficaultyMenu", prefabs, "Easy", "Hard", "SuperHard", "BackToPlayer");
		// Starts inactive at z -100, with its two buttons 150 to either side of centre.
		menu.DialogExit = Inactive(Make("DialogExit", root.transform, 0, 0, -100));
		Button("ExitConfirm", menu.DialogExit.transform, -150, 0);
		Button("ExitCancel", menu.DialogExit.transform, 150, 0);
		menu.Dimmer = Inactive(Make("Dimmer", root.transform, 0, 0, -50));

		// With no parent it sits in world space at y 700; every avatar child starts at the ring's
		// centre.
		CircleTest ring = Make("Ring", null, 0, 700).AddComponent<CircleTest>();
		ring.radius = 250;
		ring.avatars = AvatarNames.Select(n => Make(n, ring.transform, 0, 0).transform).ToArray();
	}

	public static void Game()
	{
		Transform prefabs = Inactive(new GameObject("Prefabs")).transform;
		GameObject root = new GameObject("Game");
		SceneManager scene = root.AddComponent<SceneManager>();
		root.AddComponent<GameMind>();
		InputHandler input = root.AddComponent<InputHandler>();
		root.AddComponent<AudioSource>();
		Transform cameras = Make("Cameras", root.transform, 0, 0).transform;
		// Camera2 is at z -300 and the others at -1000; the stub's ray runs toward +z from a
		// camera, so a camera reaches only boxes at or beyond its own depth.
		for (int i = 0; i < 3; i++)
			Make("Camera" + i, cameras, 0, 0, i == 2 ? -300 : -1000).AddComponent<Camera>();

		scene.backGround = Make("Background", root.transform, 0, 0, 100);
		scene.backGround.AddComponent<tk2dSprite>();
		scene.Cameras3D = Enumerable.Range(0, 4).Select(i => Make("Camera3D_" + i, prefabs, 0, 0, -1000)).ToArray();
		foreach (GameObject camera in scene.Cameras3D)
			camera.AddComponent<Camera>();
		// Tags run "0" to "9", matching the index into AvatarNames.
		scene.Avatars = Enumerable.Range(0, 10).Select(i => Make(AvatarNames[i], prefabs, 0, 0)).ToArray();
		for (int i = 0; i < 10; i++)
		{
			scene.Avatars[i].tag = i.ToString();
			scene.Avatars[i].AddComponent<tk2dSprite>();
		}
		// One Trump text prefab per suit, in CardSigns order.
		scene.TarneebSigns = new[] { "Hearts", "Diamonds", "Clubs", "Spades" }.Select(s => Text("Trump", prefabs, s).gameObject).ToArray();
		scene.Hearts = Suit('h', prefabs);
		scene.Diamonds = Suit('d', prefabs);
		scene.Clubs = Suit('c', prefabs);
		scene.Spades = Suit('s', prefabs);
		GameObject plusOne = Text("PlusOne", prefabs, "+1").gameObject;
		plusOne.AddComponent<tk2dSprite>();
		plusOne.AddComponent<FloatingText>();
		scene.bitches = Taunts;

		// Slot i sits at x -480 + 80i, from -480 for slot 0 to 480 for slot 12, all at y 0.
		handSlots = scene.CardPositions = Enumerable.Range(0, 13).Select(i => Make("Slot" + i, root.transform, -480 + 80 * i, 0).transform).ToArray();
		// Indexed by seat number; this must come before the Enemy calls, which read
		// throwSpots[number]. Throw0 at y 300 sits straight above the player's seat at y -250.
		throwSpots = scene.throwPos = new[] { Make("Throw0", root.transform, 0, 300), Make("Throw1", root.transform, 150, 400), Make("Throw2", root.transform, 0, 500), Make("Throw3", root.transform, -150, 400) }.Select(g => g.transform).ToArray();

		scene.player = Make("Seat0", root.transform, 0, -250).AddComponent<PlayerScene>();
		scene.player.tarneebPosition = Make("Trump0", scene.player.transform, 150, 0).transform;
		scene.player.Talbeh_Banner = Banner("Seat0Contract", scene.player.transform);
		scene.player.pluseOneSign = plusOne;
		scene.player.glow = Inactive(Make("Glow", scene.player.transform, 0, 0));
		// Seats 1 to 3 sit right, top and left, each beyond its throw spot; seat 1 at (700,300)
		// throws to Throw1 at (150,400).
		scene.enemy1 = Enemy(1, root.transform, 700, 300, plusOne);
		scene.enemy2 = Enemy(2, root.transform, 0, 750, plusOne);
		scene.enemy3 = Enemy(3, root.transform, -700, 300, plusOne);

		// Inside the ±1000 edge, but Host lists a text only once its committed text is not empty.
		scene.roundScoreUs = Text("RoundUs", root.transform, "", -900, -900);
		scene.roundScoreThem = Text("RoundThem", root.transform, "", 900, -900);
		scene.biddingInterval = 1;
		scene.pickingPhaseTimeout = 1;
		scene.playingPhaseTimeout = 1;
		scene.bitchingTimeOut = 10;
		// Blank clips; the stub's AudioSource plays nothing.
		scene.cardDistSound = new AudioClip();
		scene.winSound = new AudioClip();

		// Parked at y 3000, beyond the screen edge, so its NextRound, Restart and Exit buttons
		// stay hidden from Host while it is there.
		scene.scoreBanner = Make("ScoreBannerHolder", root.transform, 0, 3000);
		GameObject score = Make("ScoreBanner", scene.scoreBanner.transform, 0, 0);
		ScoreBanner banner = score.AddComponent<ScoreBanner>();
		// The scores hold a newline, which Host prints escaped.
		banner.usScore = Text("ScoreUs", score.transform, "0\n0", -200, 100);
		banner.themScore = Text("ScoreThem", score.transform, "0\n0", 200, 100);
		Button("NextRound", score.transform, 0, -100);
		Button("Restart", score.transform, -200, -100);
		Button("Exit", score.transform, 200, -100);
		scene.bannerPosition = Make("BannerPosition", root.transform, 0, 0, -200).transform;

		// Parked at y -3000. Both result texts share one spot. Its Restart shares a name with the
		// score banner's, so Host presses whichever visible one comes first.
		scene.gameOverBanner = Make("GameOverBannerHolder", root.transform, 0, -3000);
		GameObject over = Make("GameOverBanner", scene.gameOverBanner.transform, 0, 0);
		GameOverBanner winner = over.AddComponent<GameOverBanner>();
		winner.usBanner = Text("UsWin", over.transform, "We win", 0, 100).gameObject;
		winner.themBanner = Text("ThemWin", over.transform, "They win", 0, 100).gameObject;
		Button("NewGame", over.transform, -150, -100);
		Button("Restart", over.transform, 150, -100);
		scene.gameOverBannerPosition = Make("GameOverBannerPosition", root.transform, 0, 0, -200).transform;

		// Inactive until shown. Its 4000-square box at z -100 lies nearer a camera at -1000 than
		// anything at z 0 (900 against 1000 along the ray), so while active it takes every tap.
		scene.pauseBlock = Inactive(Make("PauseBlock", root.transform, 0, 0, -100));
		scene.pauseBlock.tag = "block";
		scene.pauseBlock.AddComponent<BoxCollider>().size = new Vector3(4000, 4000, 1);

		// Mask 1 selects layer 0 alone, the layer every object built here keeps.
		input.layerMask = 1;
		input.scaleSpeed = 10;
		input.backgroundDim = Inactive(Make("Dim", root.transform, 0, 0, -50));
		input.bidButtons = Inactive(Make("BidButtons", root.transform, 0, 150));
		// Seven buttons 100 apart from x -300 to 300: 7 to 11, then 13, then pass.
		input.bidButton7 = Button("Bid7", input.bidButtons.transform, -300, 0);
		input.bidButton8 = Button("Bid8", input.bidButtons.transform, -200, 0);
		input.bidButton9 = Button("Bid9", input.bidButtons.transform, -100, 0);
		input.bidButton10 = Button("Bid10", input.bidButtons.transform, 0, 0);
		input.bidButton11 = Button("Bid11", input.bidButtons.transform, 100, 0);
		input.bidButton13 = Button("Bid13", input.bidButtons.transform, 200, 0);
		input.bidButtonPass = Button("BidPass", input.bidButtons.transform, 300, 0);
		input.TarneebButtons = Inactive(Make("TarneebButtons", root.transform, 0, 150));
		Button("HeartsButton", input.TarneebButtons.transform, -150, 0);
		Button("DiamondsButton", input.TarneebButtons.transform, -50, 0);
		Button("ClubsButton", input.TarneebButtons.transform, 50, 0);
		Button("SpadesButton", input.TarneebButtons.transform, 150, 0);

		// The mesh starts empty; its SetArabic3dText holds the title in Arabic.
		Text("Title", root.transform, "", 0, 950).gameObject.AddComponent<SetArabic3dText>().text = "طرنيب";
	}

	/// <summary>
	/// Needs throwSpots filled first. Builds a computer seat with three hidden banners, a trump
	/// point, a hidden glow and the backs of its hand.
	/// </summary>
	static EnemyScene Enemy(int number, Transform root, float x, float y, GameObject plusOne)
	{
		EnemyScene seat = Make("Seat" + number, root, x, y).AddComponent<EnemyScene>();
		seat.gameObject.AddComponent<AudioSource>();
		seat.BiddingBanner = Banner("Seat" + number + "Bid", seat.transform);
		seat.throwPosition = throwSpots[number];
		seat.tarneebPosition = Make("Trump" + number, seat.transform, 150, 0).transform;
		seat.Talbeh_Banner = Banner("Seat" + number + "Contract", seat.transform);
		seat.Bitching_Banner = Banner("Seat" + number + "Taunt", seat.transform);
		seat.pluseOneSign = plusOne;
		seat.glow = Inactive(Make("Glow", seat.transform, 0, 0));
		seat.bitchingFadeTime = 3;
		seat.cardThrowSound = new AudioClip();
		EnemyCards backs = seat.gameObject.AddComponent<EnemyCards>();
		backs.firstPosition = Make("Deck", seat.transform, 0, 0).transform;
		// Back slots step 10 along x from the seat, 0 to 120; thirteen back sprites start stacked
		// on Deck.
		backs.cardPositions = Enumerable.Range(0, 13).Select(i => Make("BackSlot" + i, seat.transform, 10 * i, 0).transform).ToArray();
		for (int i = 0; i < 13; i++)
			Make("Back", backs.firstPosition, 0, 0).AddComponent<tk2dSprite>();
		return seat;
	}

	static GameObject[] Suit(char letter, Transform prefabs)
	{
		GameObject[] cards = new GameObject[13];
		// Ranks 2 to 14 fill indexes 0 to 12, named by letter and rank, "h2" to "h14" for hearts.
		for (int rank = 2; rank <= 14; rank++)
		{
			GameObject card = cards[rank - 2] = Make(letter.ToString() + rank, prefabs, 0, 0);
			card.AddComponent<tk2dSprite>();
			// A 60 by 90 box that the stub raycast can hit once a copy is active.
			card.AddComponent<BoxCollider>().size = new Vector3(60, 90, 1);
			card.AddComponent<CardPick>().cardThrowSound = new AudioClip();
			card.AddComponent<AudioSource>();
		}
		return cards;
	}

	static GameObject MenuPrefab(string tag, Transform prefabs, params string[] buttons)
	{
		GameObject menu = Make(tag, prefabs, 0, 0);
		menu.tag = tag;
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], menu.transform, 0, 500 - 90 * i);
		return menu;
	}

	/// <summary>A hidden banner whose first child is its text.</summary>
	static GameObject Banner(string name, Transform seat)
	{
		// Sits 120 above the seat and starts hidden. Its child text takes the bare name, as
		// "Seat1Bid" under "Seat1BidBanner", and Screen lists it only while the banner is active.
		GameObject banner = Inactive(Make(name + "Banner", seat, 0, 120));
		Text(name, banner.transform, "");
		return banner;
	}

	static GameObject Button(string name, Transform parent, float x, float y)
	{
		GameObject button = Make(name, parent, x, y);
		button.AddComponent<tk2dSprite>();
		// No target or message is set here; Host treats a button without a target as absent.
		button.AddComponent<tk2dButton>();
		button.AddComponent<AssignButtonTarget>();
		return button;
	}

	static tk2dTextMesh Text(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		tk2dTextMesh mesh = Make(name, parent, x, y).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		// Committed at once, since Screen shows only committed text.
		mesh.Commit();
		return mesh;
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		// Parent first, then the local offset; with no parent the offset is the world position.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Inactive(GameObject g)
	{
		// During a scene build this fires no callbacks; the engine wakes what is active only when
		// the build ends.
		g.SetActive(false);
		return g;
	}
}
