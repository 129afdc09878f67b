/*
 * Plays the whole game through Host.Run commands (touch, escape, wait, drag, swipe, button names),
 * each returning a screen text that Play.Words and Play.Text read back. The tests cover the splash
 * and menu flow, the avatar ring, table setup, bidding, trick play, scoring, game over, pausing,
 * taunts and a full round at each computer level. Fixed deals such as ForcedDealerDeal and
 * ComputerBidDeal make the cards and bids repeatable. Listeners added to the shared notification
 * center are removed within the same test so they cannot fire in later tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityArabicSupport;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void SplashGoesToTheMenuAfterItsTimeOrOnATouch()
	{
		Play.Start();
		// No buttons after 5 seconds but the menu after 6 more, so the splash moves on later than
		// 5 seconds and no later than 11 seconds in total, and requests an interstitial ad along
		// the way.
		Assert.Empty(Play.Words(Host.Run("wait 5"), "buttons"));
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("wait 6"), "buttons"));
		Assert.Contains("ad: interstitial requested", Play.output.ToString());

		Play.Start();
		// A fresh start followed by a touch reaches the menu without waiting.
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("touch"), "buttons"));
	}

	[Fact]
	public void MenuStoresTheChoicesStepsBackAndExits()
	{
		Play.Start();
		Host.Run("touch");
		// Escape on the menu adds the exit confirmation buttons ahead of the menu ones, and a
		// second escape takes them away again.
		Assert.Equal(new[] { "ExitConfirm", "ExitCancel", "New", "Exit" }, Play.Words(Host.Run("escape"), "buttons"));
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("escape"), "buttons"));
		Host.Run("Exit");
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("ExitCancel"), "buttons"));

		// New opens the place choices; escape from there goes back to the main menu.
		Assert.Equal("Place1 Place2 Place3 Place4 BackToMenu", string.Join(" ", Play.Words(Host.Run("New"), "buttons")));
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("escape"), "buttons"));
		Host.Run("New");
		Assert.Contains("BackToPlace", Play.Words(Host.Run("Place3"), "buttons"));
		// Escape from the level choice steps back to the avatar list, and BackToPlayer and
		// BackToPlace step back one screen each.
		Assert.Equal(new[] { "Easy", "Hard", "SuperHard", "BackToPlayer" }, Play.Words(Host.Run("Mask"), "buttons"));
		Assert.Contains("Mask", Play.Words(Host.Run("escape"), "buttons"));
		Host.Run("Mask");
		Assert.Contains("Mask", Play.Words(Host.Run("BackToPlayer"), "buttons"));
		Assert.Contains("Place4", Play.Words(Host.Run("BackToPlace"), "buttons"));
		Host.Run("Place4");
		Host.Run("Antar");
		// Place4, Antar and SuperHard must be stored as Shanghai, Antar and Arabian, and the game
		// starts with 13 cards in the human hand.
		Assert.Equal(13, Play.Words(Host.Run("SuperHard"), "hand").Length);
		Assert.Equal((Place.Shanghai, MenuGlobalData.Avatar.Antar, MenuGlobalData.Difficaulty.Arabian), (MenuGlobalData.place, MenuGlobalData.avatar, MenuGlobalData.difficaulty));

		Play.Start();
		Host.Run("touch");
		Host.Run("Exit");
		Host.Run("ExitConfirm");
		// Confirming the exit ends the run, which Engine.quit records.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AvatarRingIsLaidOutOnACircleAndSpinsSlowingDown()
	{
		Play.Start();
		Host.Run("touch");
		CircleTest ring = Play.Find<CircleTest>();
		Vector3 center = ring.transform.position;
		// Atan2(x, z) measures each avatar's angle from +z towards +x, and adding 360 before the
		// modulo keeps it in 0 to 360; an avatar at x = r, z = 0 gives 90.
		float[] angles = ring.avatars.Select(a => (float)(System.Math.Atan2(a.position.x - center.x, a.position.z - center.z) * 180 / System.Math.PI + 360) % 360).ToArray();
		foreach (Transform avatar in ring.avatars)
			Assert.Equal(ring.radius, Vector3.Distance(avatar.position, center), 2);
		for (int i = 1; i < angles.Length; i++)
			Assert.Equal(36, angles[i] - angles[i - 1], 2);

		// A swipe of -600 must give a spin speed between 0 and 10 and turn the ring so that its
		// forward has an x above 0.5, meaning a turn about the vertical between 30 and 150
		// degrees.
		Host.Run("swipe -600");
		float speed = ring.speed;
		Assert.True(speed > 0 && speed < 10);
		Assert.True((ring.transform.rotation * Vector3.forward).x > 0.5f);
		Host.Run("wait 0.5");
		// Half a second later the speed must be lower, so the spin slows down.
		Assert.True(ring.speed < speed);
	}

	[Fact]
	public void TableIsSetUpByPlaceAndAvatarAndTheSortedHandIsDealt()
	{
		string screen = Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal, Place.PortSaid, MenuGlobalData.Avatar.Girl);
		SceneManager scene = Play.Find<SceneManager>();
		// PortSaid selects background sprite 1 and the Camera3D_1 clone, and the human seat's
		// fourth child is the chosen Girl avatar.
		Assert.Equal(1, scene.backGround.GetComponent<tk2dBaseSprite>().spriteId);
		Assert.Contains(Camera.allCameras, c => c.name == "Camera3D_1(Clone)");
		Assert.Equal("Girl(Clone)", scene.player.transform.GetChild(3).name);
		// The last child of each computer seat is its avatar; the three must differ from each
		// other and from the human's.
		string[] others = new[] { scene.enemy1, scene.enemy2, scene.enemy3 }.Select(e => e.transform.GetChild(e.transform.childCount - 1).name).ToArray();
		Assert.Equal(3, others.Distinct().Count());
		Assert.DoesNotContain("Girl(Clone)", others);
		Assert.Equal(2, scene.enemy1Bitches.Length);

		// The dealt hand is shown sorted hearts, clubs, diamonds, spades, high rank first.
		Assert.Equal("h14 h13 h12 h2 c14 c13 c12 c11 c2 d14 d13 s14 s13", string.Join(" ", Play.Words(screen, "hand")));
		EnemyCards backs = scene.enemy2.GetComponent<EnemyCards>();
		// Exactly 12 of seat 2's card positions hold one card back each.
		Assert.Equal(12, backs.cardPositions.Count(p => p.childCount == 1));
	}

	[Fact]
	public void ComputerSeatsBidTheOutbidAreAskedAgainAndTheWinnerPicksTrump()
	{
		List<string> bids = new List<string>();
		OnNotificationDelegate hear = note => bids.Add(((EnemyBidNotification)note).enemyNumber + ":" + ((EnemyBidNotification)note).enemyBid);
		NotificationCenter.defaultCenter.addListener(hear, NotificationType.OnSceneShowBid);
		string screen = Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ComputerBidDeal);
		// Seats 1 and 2 have bid 7 and 8, so the human's choices start at 9; no 12 is offered in
		// any bid list here.
		Assert.Equal(new[] { "Bid9", "Bid10", "Bid11", "Bid13", "BidPass" }, Play.Words(screen, "buttons"));
		// A pass is shown as the pass word run through ArabicFixer.Fix.
		Assert.Equal(("7", "8", ArabicFixer.Fix("تمرير")), (Play.Text(screen, "Seat1Bid"), Play.Text(screen, "Seat2Bid"), Play.Text(screen, "Seat3Bid")));

		screen = Host.Run("BidPass");
		NotificationCenter.defaultCenter.removeListener(hear, NotificationType.OnSceneShowBid);
		// Notifications carry 0 for a pass: seats 1, 2 and 3 bid 7, 8 and pass, and after the
		// human passes seat 1, outbid, is asked again and passes, so seat 2 wins at 8 with spades.
		Assert.Equal(new[] { "1:7", "2:8", "3:0", "1:0" }, bids);
		Assert.Equal(("8", "Spades"), (Play.Text(screen, "Seat2Contract"), Play.Text(screen, "Trump")));
		// Once bidding ends the seat bid labels are cleared.
		Assert.Null(Play.Text(screen, "Seat1Bid"));
		Assert.Equal(CardSigns.Spades, GameMind.currentTarneebSign);
	}

	[Fact]
	public void DealerMustBidHumanPicksTrumpAndPlaysTricks()
	{
		string screen = Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal);
		// No BidPass button is offered on this deal, so the human must bid.
		Assert.Equal(new[] { "Bid7", "Bid8", "Bid9", "Bid10", "Bid11", "Bid13" }, Play.Words(screen, "buttons"));
		screen = Host.Run("Bid7");
		Assert.Equal(new[] { "HeartsButton", "DiamondsButton", "ClubsButton", "SpadesButton" }, Play.Words(screen, "buttons"));
		screen = Host.Run("ClubsButton");
		Assert.Equal(("7", "Clubs"), (Play.Text(screen, "Seat0Contract"), Play.Text(screen, "Trump")));
		// All 13 cards can be played because the human leads the first trick.
		Assert.Equal(13, Play.Playable(screen).Length);

		// Seat 3 has no hearts and trumps the lead, then leads clubs.
		screen = Host.Run("drag h2");
		// Seat 3 wins the first trick and leads c9, so only the human's five clubs are playable.
		Assert.Equal(("0", "1"), (Play.Text(screen, "RoundUs"), Play.Text(screen, "RoundThem")));
		Assert.Equal(new[] { "c9" }, Play.Words(screen, "table"));
		Assert.Equal(new[] { "c14", "c13", "c12", "c11", "c2" }, Play.Playable(screen));

		// A card of the wrong suit and drags of c2 by -300 and by 100 leave every card in hand or
		// on the table unchanged.
		foreach (string drag in new[] { "drag d14", "drag c2 -300", "drag c2 100" })
		{
			string after = Host.Run(drag);
			Assert.Equal(Play.Words(screen, "hand").Concat(Play.Words(screen, "table")), Play.Words(after, "hand").Concat(Play.Words(after, "table")));
		}
		// Taken up again while it still slides back from a short drag, the card is thrown all the same.
		Transform ace = Scenes.handSlots.Where(s => s.childCount > 0).Select(s => s.GetChild(0)).First(c => c.name == "c14");
		Host.Drag(ace.position, 100);
		Host.Run("wait 0.05");
		Host.Drag(ace.position, 300);
		// The five-second wait lets the trick finish: each side then has one trick and the +1 text
		// appears at x = 50.
		screen = Host.Run("wait 5");
		Assert.Equal(("1", "1", "+1"), (Play.Text(screen, "RoundUs"), Play.Text(screen, "RoundThem"), Play.Text(screen, "PlusOne")));
		Assert.Equal(50, Play.Find<FloatingText>().transform.position.x);
	}

	[Fact]
	public void RoundEndScoresFailedAndMadeBidsAndTheDealPassesRight()
	{
		Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal);
		Host.Run("Bid13");
		string screen = Play.Round(Host.Run("ClubsButton"));
		// A bid of 13 in clubs taking 11 tricks scores -13 for us, while they gain their 2 tricks.
		Assert.Equal(("11", "2"), (Play.Text(screen, "RoundUs"), Play.Text(screen, "RoundThem")));
		// Score text reads previous score, change in brackets, then total: 0 (-13) gives -13.
		Assert.Equal(("0 (-13)\\n-13", "0 (+2)\\n2"), (Play.Text(screen, "ScoreUs"), Play.Text(screen, "ScoreThem")));

		Play.Deal(Play.ComputerBidDeal);
		screen = Host.Run("NextRound");
		// The next deal comes from ComputerBidDeal, and bidding now starts at seat 2, so seat 1
		// has not bid yet.
		Assert.Equal("h8 h7 h6 c9 c8 c7 d8 d7 d6 s9 s8 s7 s6", string.Join(" ", Play.Words(screen, "hand")));
		Assert.Equal(("7", "8", null), (Play.Text(screen, "Seat2Bid"), Play.Text(screen, "Seat3Bid"), Play.Text(screen, "Seat1Bid")));
		screen = Play.Round(screen);
		Assert.Equal(("2", "11"), (Play.Text(screen, "RoundUs"), Play.Text(screen, "RoundThem")));
		// Traced the same way, -13 with a change of 0 stays -13 and 2 with +11 reaches 13.
		Assert.Equal(("-13 (0)\\n-13", "2 (+11)\\n13"), (Play.Text(screen, "ScoreUs"), Play.Text(screen, "ScoreThem")));

		// Exit from the round end goes back to the menu.
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("Exit"), "buttons"));
	}

	[Fact]
	public void GameIsOverAtFiftyOneAndNewGameGoesToTheMenu()
	{
		Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal);
		Host.Run("Bid13");
		// The callback sets their overall score to 50 during the round, so their total reads 52,
		// past the 51 that ends the game.
		string screen = Play.Round(Host.Run("ClubsButton"), () => StatsCenter.themOverallScore = 50);
		Assert.Equal("0 (+52)\\n52", Play.Text(screen, "ScoreThem"));
		screen = Host.Run("NextRound");
		Assert.Equal(new[] { "NewGame", "Restart" }, Play.Words(screen, "buttons"));
		// Only ThemWin is shown, and escape does not close the game-over buttons.
		Assert.Equal(("They win", null), (Play.Text(screen, "ThemWin"), Play.Text(screen, "UsWin")));
		Assert.Equal(new[] { "NewGame", "Restart" }, Play.Words(Host.Run("escape"), "buttons"));
		Assert.Equal(new[] { "New", "Exit" }, Play.Words(Host.Run("NewGame"), "buttons"));
	}

	[Fact]
	public void EscapePausesTheRoutinesAndTheBannerAdUntilEscapeAgainAndRestartReloads()
	{
		string screen = Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal, wait: "wait 0.5");
		int dealt = Play.Words(screen, "hand").Length;
		// Half a second after the start the deal is still under way, so between 1 and 12 cards are
		// in hand.
		Assert.InRange(dealt, 1, 12);
		screen = Host.Run("escape");
		Assert.Equal(new[] { "NextRound", "Restart", "Exit" }, Play.Words(screen, "buttons"));
		// While paused the hand count does not change, and the last ad line in the output must
		// report the banner as shown.
		Assert.Equal(dealt, Play.Words(screen, "hand").Length);
		Assert.EndsWith("ad: banner shown", Play.output.ToString().Trim().Split('\n').Where(l => l.StartsWith("ad:")).Last());

		screen = Host.Run("escape");
		// A second escape resumes, the deal completes to 13 cards and the pause buttons are gone.
		Assert.Equal(13, Play.Words(screen, "hand").Length);
		Assert.DoesNotContain("NextRound", Play.Words(screen, "buttons"));
		Host.Run("escape");
		// NextRound from the pause menu starts a new deal with bidding.
		Assert.Equal(new[] { "Bid7", "Bid8", "Bid9", "Bid10", "Bid11", "Bid13" }, Play.Words(Host.Run("NextRound"), "buttons"));

		Host.Run("escape");
		Host.Run("Restart");
		// Restart reloads, and 5 seconds later bidding is offered again.
		Assert.Equal(new[] { "Bid7", "Bid8", "Bid9", "Bid10", "Bid11", "Bid13" }, Play.Words(Host.Run("wait 5"), "buttons"));
	}

	[Fact]
	public void AnOpponentTauntsShapedWhileTheHumanWaitsThenHides()
	{
		Play.Game(MenuGlobalData.Difficaulty.Baby, Play.ForcedDealerDeal);
		Host.Run("Bid7");
		string screen = Host.Run("ClubsButton");
		SceneManager scene = Play.Find<SceneManager>();
		string[][] taunts = { scene.enemy1Bitches, scene.enemy2Bitches, scene.enemy3Bitches };
		int seat = 0;
		// Polls for up to 12 seconds, one second at a time, until any computer seat shows a taunt;
		// FirstOrDefault gives 0 while none does, which keeps the loop going.
		for (int i = 0; i < 12 && seat == 0; i++)
		{
			screen = Host.Run("wait 1");
			seat = Enumerable.Range(1, 3).FirstOrDefault(n => Play.Text(screen, "Seat" + n + "Taunt") != null);
		}
		Assert.NotEqual(0, seat);
		// The shown taunt must be one of that seat's lines after ArabicFixer.Fix, and it must be
		// hidden 3.5 seconds later.
		Assert.Contains(Play.Text(screen, "Seat" + seat + "Taunt"), taunts[seat - 1].Select(ArabicFixer.Fix));
		Assert.Null(Play.Text(Host.Run("wait 3.5"), "Seat" + seat + "Taunt"));
	}

	[Theory]
	[InlineData(MenuGlobalData.Difficaulty.Baby)]
	[InlineData(MenuGlobalData.Difficaulty.Lion)]
	[InlineData(MenuGlobalData.Difficaulty.Arabian)]
	public void EachComputerLevelBidsAndPlaysARoundOfLegalCards(int level)
	{
		List<string> faults = new List<string>();
		List<int> bids = new List<int>();
		int thrown = 0;
		char led = ' ';
		SceneManager scene = null;
		OnNotificationDelegate bid = note => bids.Add(((EnemyBidNotification)note).enemyBid);
		// Every thrown card is counted, and the first card of each group of four sets the led suit
		// from the first letter of its object's name.
		OnNotificationDelegate card = note => led = thrown++ % 4 == 0 ? ((GameObject)note.userInfo).name[0] : led;
		OnNotificationDelegate play = note =>
		{
			EnemyPlayNotification enemyPlay = (EnemyPlayNotification)note;
			// Seat numbers 1 to 3 index the three computer seats from 0.
			string[] hand = new[] { scene.enemy1, scene.enemy2, scene.enemy3 }[enemyPlay.enemyNumber - 1].hand;
			// A play is legal when it leads a trick, matches the led suit, or comes from a hand
			// with no card of that suit; the card must still be in the seat's hand when the
			// notification arrives.
			bool follows = thrown % 4 == 0 || enemyPlay.enemyCard[0] == led || !hand.Any(c => c[0] == led);
			if (!hand.Contains(enemyPlay.enemyCard) || !follows)
				faults.Add(enemyPlay.enemyNumber + " played " + enemyPlay.enemyCard + " from " + string.Join(" ", hand));
		};
		NotificationCenter.defaultCenter.addListener(bid, NotificationType.OnSceneShowBid);
		NotificationCenter.defaultCenter.addListener(card, NotificationType.OnCardThrow);
		NotificationCenter.defaultCenter.addListener(play, NotificationType.OnEnemyPlay);
		// A null deal leaves the cards random, so the faults list checks every play rather than
		// fixed cards.
		string screen = Play.Game(level, null, wait: "wait 0.1");
		scene = Play.Find<SceneManager>();
		screen = Play.Round(screen);
		NotificationCenter.defaultCenter.removeListener(bid, NotificationType.OnSceneShowBid);
		NotificationCenter.defaultCenter.removeListener(card, NotificationType.OnCardThrow);
		NotificationCenter.defaultCenter.removeListener(play, NotificationType.OnEnemyPlay);

		Assert.Empty(faults);
		// 52 throws are 13 tricks of four cards each.
		Assert.Equal(52, thrown);
		// Each bid must be 0 for a pass or between 7 and 13.
		Assert.All(bids, b => Assert.True(b == 0 || b >= 7 && b <= 13));
		// The two round scores together must account for all 13 tricks.
		Assert.Equal(13, StatsCenter.usRoundScore + StatsCenter.themRoundScore);
	}
}
