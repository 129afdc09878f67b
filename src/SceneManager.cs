/*
 * Runs the card table scene. It listens on NotificationCenter for each game phase, builds and
 * moves the card and banner objects, and answers many events by posting the next notification
 * after a delay through WaitAndFireMsg. Listeners are added in OnEnable and removed in OnDestroy,
 * where the static StatsCenter scores and gameOver flag are also reset for the next game. The hand
 * slots, throw slots and banner parents are shared Transforms whose child counts the handlers rely
 * on. Pause and resume go through OnGamePause and NextRound, which freeze and release
 * Routine-started routines while the banner slides run on StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class SceneManager : MonoBehaviour {

	/// <summary>
	/// One throw slot per seat, indexed like the player numbers 0 to 3. OnSetDone expects each slot
	/// to hold a thrown card as child 0 when a trick ends.
	/// </summary>
	public Transform [] throwPos ;
	/// <summary>
	/// Static copy of throwPos[0], set in Start and readable without a SceneManager reference.
	/// </summary>
	public static Transform throwPosition ;

	public Transform arrow ;
	public Transform glow;

	public GameObject backGround ;

	public GameObject scoreBanner ;
	public GameObject gameOverBanner ;
	public GameObject pauseBlock ;
	public Transform bannerPosition ;
	public Transform gameOverBannerPosition ;

	/// <summary>
	/// Hand slots. DistCards fills index i with the i-th dealt card, and RefixCards shifts cards
	/// between neighbouring slots after a play.
	/// </summary>
	public Transform [] CardPositions ;
	public GameObject [] Cameras3D ;
	public GameObject [] Avatars ;
	public GameObject [] TarneebSigns ;
	/// <summary>
	/// The suit prefab arrays are indexed by card value minus 2, so a value of 2 maps to index 0
	/// and a value of 14 maps to index 12.
	/// </summary>
	public GameObject [] Hearts ;
	public GameObject [] Diamonds ;
	public GameObject [] Clubs ;
	public GameObject [] Spades ;

	/// <summary>
	/// Lines stored in pairs: the avatar with tag n owns entries 2n and 2n+1, which Awake copies
	/// into the enemy arrays.
	/// </summary>
	public string [] bitches ;

	public string [] enemy1Bitches ;
	public string [] enemy2Bitches ;
	public string [] enemy3Bitches ;

	public PlayerScene player ;
	public EnemyScene enemy1 ;
	public EnemyScene enemy2 ;
	public EnemyScene enemy3 ;

	public tk2dTextMesh roundScoreUs ;
	public tk2dTextMesh roundScoreThem ;

	public float biddingPhaseTimeOut ;
	/// <summary>
	/// Seconds between showing one enemy bid and posting OnBid for the next.
	/// </summary>
	public float biddingInterval ;
	public float pickingPhaseTimeout ;
	public float playingPhaseTimeout ;
	/// <summary>
	/// Seconds of player inactivity before playTimer shows an enemy line, and also the period at
	/// which it repeats.
	/// </summary>
	public float bitchingTimeOut ;

	bool gamePause ;
	bool gameOver ;

	public AudioClip cardDistSound ;
	public AudioClip winSound ;
	AudioSource audioSource ;

	/// <summary>
	/// Time at which the current playTimer wait began.
	/// </summary>
	float playedTimeOut ;

	/// <summary>
	/// Resets the shared static scores and the gameOver flag so the next loaded game starts from
	/// zero, and clears any routine pause left over from this scene.
	/// </summary>
	void OnDestroy() {

		Routine.UnPauseAllRoutiens () ;

		StatsCenter.themOverallScore = 0 ;
		StatsCenter.themRoundScore = 0 ;
		StatsCenter.usOverallScore = 0 ;
		StatsCenter.usRoundScore = 0 ;

		StatsCenter.gameOver = false ;

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnCardsDistributed), NotificationType.OnDistributeCards);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnEnemyCardDistributed), NotificationType.OnDistributeEnemyCards);
		
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnBiddingPhase), NotificationType.OnPhaseBidding);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnSceneShowBid), NotificationType.OnSceneShowBid);

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnPickingTarneebPhase), NotificationType.OnPhasePickingTarneeb);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnTarneebPicked), NotificationType.OnTarneebPicked);

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnPlayingPhase), NotificationType.OnPhaseBeginRound);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnPlayerPlaying), NotificationType.OnInputThrow);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnPlayerPlayed), NotificationType.OnPlayerDone);

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnEnemyPlay), NotificationType.OnEnemyPlay);

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnSetDone), NotificationType.OnSetDone);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnRoundDone), NotificationType.OnRoundDone);

		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnGamePause), NotificationType.OnGamePause);
		NotificationCenter.defaultCenter.removeListener (new OnNotificationDelegate (OnPlayerChanged), NotificationType.OnChangeCurrentPlayer);
	}

	/// <summary>
	/// Subscribes each handler to its notification type, after unpausing routines so they run while
	/// this scene listens.
	/// </summary>
	void OnEnable() {

		Routine.UnPauseAllRoutiens () ;

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnCardsDistributed), NotificationType.OnDistributeCards);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnEnemyCardDistributed), NotificationType.OnDistributeEnemyCards);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnBiddingPhase), NotificationType.OnPhaseBidding);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnSceneShowBid), NotificationType.OnSceneShowBid);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnPickingTarneebPhase), NotificationType.OnPhasePickingTarneeb);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnTarneebPicked), NotificationType.OnTarneebPicked);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnPlayingPhase), NotificationType.OnPhaseBeginRound);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnPlayerPlaying), NotificationType.OnInputThrow);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnPlayerPlayed), NotificationType.OnPlayerDone);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnEnemyPlay), NotificationType.OnEnemyPlay);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnSetDone), NotificationType.OnSetDone);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnRoundDone), NotificationType.OnRoundDone);

		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnGamePause), NotificationType.OnGamePause);
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (OnPlayerChanged), NotificationType.OnChangeCurrentPlayer);
	}

	void Awake () {

		Debug.Log ("NEW GAME");

		// A place value of 1 to 4 picks background sprite place-1 and instantiates
		// Cameras3D[place-1] under this object's first child. Any other value keeps the default
		// background and adds no camera.
		switch (MenuGlobalData.place) {
		case 1:
			backGround.GetComponent<tk2dBaseSprite>().spriteId = 0 ;
			GameObject camera3D_0 = Instantiate(Cameras3D[0]) as GameObject ;
			camera3D_0.transform.parent = gameObject.transform.GetChild(0);
			break;
		case 2:
			backGround.GetComponent<tk2dBaseSprite>().spriteId = 1 ;
			GameObject camera3D_1 = Instantiate(Cameras3D[1]) as GameObject ;
			camera3D_1.transform.parent = gameObject.transform.GetChild(0) ;
			break;
		case 3:
			backGround.GetComponent<tk2dBaseSprite>().spriteId = 2 ;
			GameObject camera3D_2 = Instantiate(Cameras3D[2]) as GameObject ;
			camera3D_2.transform.parent = gameObject.transform.GetChild(0) ;
			break;
		case 4:
			backGround.GetComponent<tk2dBaseSprite>().spriteId = 3 ;
			GameObject camera3D_3 = Instantiate(Cameras3D[3]) as GameObject ;
			camera3D_3.transform.parent = gameObject.transform.GetChild(0) ;
			break;
		}

		// The list holds every avatar except the player's own. The three random ranges 0-2, 3-5
		// and 6-8 (the upper bound is exclusive) draw from separate parts of it, so each enemy
		// gets a different list entry, and the list needs at least nine entries.
		ArrayList avaTars = new ArrayList ();
		for (int i = 0 ; i < Avatars.Length ; i++) {
			if (i != MenuGlobalData.avatar) {
				avaTars.Add (Avatars[i]) ;
			}
		}
		int myRandom1 = UnityEngine.Random.Range (0, 3) ;
		int myRandom2 = UnityEngine.Random.Range (3, 6) ;
		int myRandom3 = UnityEngine.Random.Range (6, 9) ;

		GameObject enAva1 = (GameObject) avaTars[myRandom1] ;
		GameObject enAva2 = (GameObject) avaTars[myRandom2] ;
		GameObject enAva3 = (GameObject) avaTars[myRandom3] ;

		player.Avatar (Avatars[MenuGlobalData.avatar]) ;
		enemy1.Avatar (enAva1) ;
		enemy2.Avatar (enAva2) ;
		enemy3.Avatar (enAva3) ;

		// Each enemy avatar's tag must parse as an integer. Doubling it gives the first of its two
		// lines: for example, tag "3" selects bitches[6] and bitches[7].
		myRandom1 = int.Parse(enAva1.tag) * 2 ;
		myRandom2 = int.Parse(enAva2.tag) * 2 ;
		myRandom3 = int.Parse(enAva3.tag) * 2 ;

		Debug.Log ("AVA : " + myRandom1) ;
		Debug.Log ("AVA : " + myRandom2) ;
		Debug.Log ("AVA : " + myRandom3) ;

		enemy1Bitches = new string[2] ;
		enemy1Bitches[0] = bitches[myRandom1] ;
		enemy1Bitches[1] = bitches[myRandom1 + 1] ;

		enemy2Bitches = new string[2] ;
		enemy2Bitches[0] = bitches[myRandom2] ;
		enemy2Bitches[1] = bitches[myRandom2 + 1] ;

		enemy3Bitches = new string[2] ;
		enemy3Bitches[0] = bitches[myRandom3] ;
		enemy3Bitches[1] = bitches[myRandom3 + 1] ;

		// Both round scores start at "0". Commit makes tk2d rebuild the mesh after the text
		// changes.
		roundScoreThem.text = "0";
		roundScoreThem.Commit () ;

		roundScoreUs.text = "0";
		roundScoreUs.Commit () ;
	}

	void Start () {
	
		throwPosition = throwPos [0] ;
		audioSource = GetComponent<AudioSource> () ;

		// Preloads an interstitial; OnRoundDone later passes true to InterstitialAdController.
		GoogleAdmobMobManagera.instance.RequestInterstitial();

		// Create a banner ad.
		GoogleAdmobMobManagera.instance.RequestBanner();
		// The banner ad is requested and then hidden here; OnGamePause passes true while paused,
		// and NextRound hides it again.
		GoogleAdmobMobManagera.instance.BannerAdController(false);
		Debug.Log("AdmobDone");
	}
	
	void Update () {
		// Escape toggles the pause. When not paused it posts the pause notification; otherwise it
		// resumes through NextRound. Escape is ignored once the game is over.
		if (Input.GetKeyUp (KeyCode.Escape) && !StatsCenter.gameOver) {
			if (!gamePause)
				Pause () ;
			else
				NextRound () ;
		}
	}

	/// <summary>
	/// The hand arrives as strings made of a suit letter (h, d, s or c) followed by the value: for
	/// example, "d10" becomes Diamonds[8]. Each card is instantiated at slot 0 and collected in
	/// order into an array of 13, one place per hand slot, and DistCards then animates the deal.
	/// </summary>
	void OnCardsDistributed (Notification note) {
		HandNotification handNote = (HandNotification) note ;
		string [] hand = handNote.hand ;
		GameObject [] cardObject = new GameObject[13] ;
		GameObject go = gameObject ;

		int Idx = 0 ;
		foreach (string card in hand)
		{
			int cardValue = int.Parse(card.Substring(1,card.Length - 1)) ;

			switch (card[0]) {
			case 'h':
				go = Instantiate (Hearts[cardValue - 2],CardPositions[0].position,CardPositions[0].rotation) as GameObject ;
				break ;
			case 'd':
				go = Instantiate (Diamonds[cardValue - 2],CardPositions[0].position,CardPositions[0].rotation) as GameObject ;
				break ;
			case 's':
				go = Instantiate (Spades[cardValue - 2],CardPositions[0].position,CardPositions[0].rotation) as GameObject ;
				break ;
			case 'c':
				go = Instantiate (Clubs[cardValue - 2],CardPositions[0].position,CardPositions[0].rotation) as GameObject ;
				break ;
			}

			cardObject[Idx] = go ;
			Idx++ ;
		}

		Routine.make (DistCards (cardObject)).Start () ;
	}

	/// <summary>
	/// Stores each hand on the EnemyScene numbered 1 to 3; any other number is ignored.
	/// </summary>
	void OnEnemyCardDistributed (Notification note) {
		EnemyHandNotification enHandNote = (EnemyHandNotification) note ;
		if (enHandNote.enemyNumber == 1) {
			enemy1.hand = enHandNote.enemyHand;
		} else if (enHandNote.enemyNumber == 2) {
			enemy2.hand = enHandNote.enemyHand;
		} else if (enHandNote.enemyNumber == 3) {
			enemy3.hand = enHandNote.enemyHand;
		}
	}

	/// <summary>
	/// Every 0.1 s one card is parented to its slot and initialised with its index, so 13 cards
	/// take about 1.3 s. One second after the last card, OnSceneDistAnimDone is posted.
	/// </summary>
	IEnumerator DistCards (GameObject [] cardObject) {

		for (int i = 0; i < cardObject.Length; i++) {
			yield return new WaitForSeconds (0.1f) ;
			audioSource.PlayOneShot (cardDistSound) ;
			// Unity names clones "Name(Clone)". Cutting at the first "(" restores the prefab name,
			// which requires the name to contain "(".
			cardObject[i].name = cardObject[i].name.Remove (cardObject[i].name.IndexOf ("(")) ;
			cardObject[i].transform.parent = CardPositions[i] ;
			cardObject[i].GetComponent<CardPick>().Init(i,true);
		}

		Notification distAnimDone = new Notification (NotificationType.OnSceneDistAnimDone) ;
		Routine.make (WaitAndFireMsg (distAnimDone,1f)).Start () ;
	}

	/// <summary>
	/// All four seats are switched off first, so exactly one seat is lit for 0 to 3. Any other
	/// number leaves every seat off.
	/// </summary>
	void OnPlayerChanged (Notification note) {
		int playerNumber = (int) note.userInfo ;

		player.GetComponent<PlayerScene>().TurnOff();
		enemy1.GetComponent<EnemyScene>().TurnOff();
		enemy2.GetComponent<EnemyScene>().TurnOff();
		enemy3.GetComponent<EnemyScene>().TurnOff();

		if (playerNumber == 0) {
			player.GetComponent<PlayerScene>().TurnOn();
		}
		if (playerNumber == 1) {
			enemy1.GetComponent<EnemyScene>().TurnOn();
		}
		else if (playerNumber == 2) {
			enemy2.GetComponent<EnemyScene>().TurnOn();
		}
		else if (playerNumber == 3) {
			enemy3.GetComponent<EnemyScene>().TurnOn();
		}
	}

	void OnBiddingPhase (Notification note) {
	}

	/// <summary>
	/// Shows the bid on the enemy that made it, then waits biddingInterval before posting OnBid,
	/// which paces the bidding sequence.
	/// </summary>
	void OnSceneShowBid(Notification note) {
		EnemyBidNotification enBidNote = (EnemyBidNotification) note ;

		if (enBidNote.enemyNumber == 1) {
			enemy1.ShowBid(enBidNote.enemyBid);
		}
		else if (enBidNote.enemyNumber == 2) {
			enemy2.ShowBid(enBidNote.enemyBid);
		}
		else if (enBidNote.enemyNumber == 3) {
			enemy3.ShowBid(enBidNote.enemyBid);
		}

		Notification enBid = new Notification (NotificationType.OnBid) ;
		Routine.make (WaitAndFireMsg (enBid,biddingInterval)).Start () ;
	}

	/// <summary>
	/// Clears the bid bubbles, then posts OnStartPickingTarneeb after pickingPhaseTimeout seconds.
	/// </summary>
	void OnPickingTarneebPhase (Notification note) {
		enemy1.HideBid () ;
		enemy2.HideBid () ;
		enemy3.HideBid () ;

		Notification pickStart = new Notification (NotificationType.OnStartPickingTarneeb) ;
		Routine.make (WaitAndFireMsg (pickStart,pickingPhaseTimeout)).Start ();
	}

	void OnTarneebPicked (Notification note) {
		TarneebNotification tarNote = (TarneebNotification) note ;

		if (tarNote.playerNumber == 0) {
			// The picked suit's enum value indexes TarneebSigns, so that array must follow the
			// enum order.
			player.ShowTarneebAndBid (TarneebSigns[(int) tarNote.sign],tarNote.bid);
		} else if (tarNote.playerNumber == 1) {
			enemy1.ShowTarneebAndBid (TarneebSigns[(int) tarNote.sign],tarNote.bid);
		} else if (tarNote.playerNumber == 2) {
			enemy2.ShowTarneebAndBid (TarneebSigns[(int) tarNote.sign],tarNote.bid);
		} else if (tarNote.playerNumber == 3) {
			enemy3.ShowTarneebAndBid (TarneebSigns[(int) tarNote.sign],tarNote.bid);
		}
	}

	void OnPlayingPhase (Notification note) {
		Notification msg = new Notification (NotificationType.OnStartPlaying) ;
		// Delays the start of play by playingPhaseTimeout seconds.
		Routine.make (WaitAndFireMsg (msg,playingPhaseTimeout)).Start () ;
	}

	void OnPlayerPlaying (Notification note) {
		// Started by name so that OnPlayerPlayed can stop it with StopCoroutine("playTimer");
		// Unity only stops coroutines this way if they were started with a string.
		StartCoroutine ("playTimer") ;
	}

	/// <summary>
	/// Waits bitchingTimeOut seconds, then shows a random line from one of the three enemies
	/// (Range(1,4) yields 1, 2 or 3). It then starts itself again by name, so a line appears at
	/// that interval until the player plays.
	/// </summary>
	IEnumerator playTimer () {
		playedTimeOut = Time.time ;
		while (Time.time < playedTimeOut + bitchingTimeOut) {
			yield return null ;
		}

		int rand = Random.Range(1,4);
		int randBitch = Random.Range(0,enemy1Bitches.Length);
		if(rand == 1) {
			enemy1.ShowBitch (enemy1Bitches[Random.Range(0,enemy1Bitches.Length)]) ;
		}
		else if(rand == 2) {
			enemy2.ShowBitch (enemy2Bitches[Random.Range(0,enemy2Bitches.Length)]) ;
		}
		else if(rand == 3) {
			enemy3.ShowBitch (enemy3Bitches[Random.Range(0,enemy3Bitches.Length)]) ;
		}
		Debug.Log("ANNOUNCE") ;

		StartCoroutine ("playTimer") ;
	}

	/// <summary>
	/// Stops the idle timer, then closes the gap left by the played card, whose slot index arrives
	/// in userInfo.
	/// </summary>
	void OnPlayerPlayed (Notification note) {
		StopCoroutine ("playTimer") ;

		int arrayIndex = (int) note.userInfo ;
		Routine.make (RefixCards (arrayIndex)).Start () ;
	}

	/// <summary>
	/// For slots from 7 upward, each slot pulls the card from its right neighbour; lower slots pull
	/// from their left neighbour. Each move waits 0.1 s, and the loop stops at the first empty
	/// slot. Example with 13 slots and index 9: cards move 10→9, 11→10, 12→11. With index 3: 2→3,
	/// 1→2, 0→1.
	/// </summary>
	IEnumerator RefixCards (int arrayIndex) {
		if (arrayIndex >= 7) {
			for (int i = arrayIndex; i < CardPositions.Length - 1; i++) {
				yield return new WaitForSeconds (0.1f) ;
				if (CardPositions[i+1].childCount > 0) {
					Transform child = CardPositions[i+1].GetChild(0) ;
					child.parent = CardPositions[i] ;
					child.GetComponent<CardPick>().Init(i,true);
				}
				else {
					break ;
				}
			}
		} else {
			for (int i = arrayIndex; i > 0; i--) {
				yield return new WaitForSeconds (0.1f) ;
				if (CardPositions[i-1].childCount > 0) {
					Transform child = CardPositions[i-1].GetChild(0) ;
					child.parent = CardPositions[i] ;
					child.GetComponent<CardPick>().Init(i,true);
				}
				else {
					break ;
				}
			}
		}
	}

	/// <summary>
	/// Decodes the suit letter and value as OnCardsDistributed does, but hands the prefab itself to
	/// the enemy's ThrowCard rather than a new instance.
	/// </summary>
	void OnEnemyPlay(Notification note) {
		EnemyPlayNotification enPlayNote = (EnemyPlayNotification) note ;
		string throwCard = enPlayNote.enemyCard ;

		GameObject go = gameObject ;
		int cardValue = int.Parse(throwCard.Substring(1,throwCard.Length - 1)) ;

		switch (throwCard[0]) {
		case 'h':
			go = Hearts[cardValue - 2] ;
			break ;
		case 'd':
			go = Diamonds[cardValue - 2] ;
			break ;
		case 's':
			go = Spades[cardValue - 2] ;
			break ;
		case 'c':
			go = Clubs[cardValue - 2] ;
			break ;
		}

		if (enPlayNote.enemyNumber == 1) {
			enemy1.ThrowCard(go);
		}
		else if (enPlayNote.enemyNumber == 2) {
			enemy2.ThrowCard(go);
		}
		else if (enPlayNote.enemyNumber == 3) {
			enemy3.ThrowCard(go);
		}
	}

	/// <summary>
	/// userInfo is the seat that won the trick, and seats 0 and 2 get the win sound. The card in
	/// each of the four throw slots is reparented to the winner, slid to its origin over 0.5 s, and
	/// then destroyed.
	/// </summary>
	void OnSetDone (Notification note) {
		int getterNumber = (int) note.userInfo ;

		if (getterNumber == 0 || getterNumber == 2)
			audioSource.PlayOneShot(winSound) ;

		if (getterNumber == 0) {
			player.PluseOneSign() ;

			GameObject player0 = throwPos[0].GetChild(0).gameObject ;
			// Assigning parent keeps the card's world position, so the localPosition read next is
			// relative to the winner and the slide starts where the card lies.
			player0.transform.parent = player.transform ;
			Routine.make (MoveFromTo (player0,player0.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player1 = throwPos[1].GetChild(0).gameObject ;
			player1.transform.parent = player.transform ;
			Routine.make (MoveFromTo (player1,player1.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player2 = throwPos[2].GetChild(0).gameObject ;
			player2.transform.parent = player.transform ;
			Routine.make (MoveFromTo (player2,player2.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player3 = throwPos[3].GetChild(0).gameObject ;
			player3.transform.parent = player.transform ;
			Routine.make (MoveFromTo (player3,player3.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;
		}
		else if (getterNumber == 1) {
			enemy1.PluseOneSign() ;

			GameObject player0 = throwPos[0].GetChild(0).gameObject ;
			player0.transform.parent = enemy1.transform ;
			Routine.make (MoveFromTo (player0,player0.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player1 = throwPos[1].GetChild(0).gameObject ;
			player1.transform.parent = enemy1.transform ;
			Routine.make (MoveFromTo (player1,player1.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player2 = throwPos[2].GetChild(0).gameObject ;
			player2.transform.parent = enemy1.transform ;
			Routine.make (MoveFromTo (player2,player2.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player3 = throwPos[3].GetChild(0).gameObject ;
			player3.transform.parent = enemy1.transform ;
			Routine.make (MoveFromTo (player3,player3.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;
		}
		else if (getterNumber == 2) {
			enemy2.PluseOneSign() ;

			GameObject player0 = throwPos[0].GetChild(0).gameObject ;
			player0.transform.parent = enemy2.transform ;
			Routine.make (MoveFromTo (player0,player0.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player1 = throwPos[1].GetChild(0).gameObject ;
			player1.transform.parent = enemy2.transform ;
			Routine.make (MoveFromTo (player1,player1.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player2 = throwPos[2].GetChild(0).gameObject ;
			player2.transform.parent = enemy2.transform ;
			Routine.make (MoveFromTo (player2,player2.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player3 = throwPos[3].GetChild(0).gameObject ;
			player3.transform.parent = enemy2.transform ;
			Routine.make (MoveFromTo (player3,player3.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

		}
		else if (getterNumber == 3) {
			enemy3.PluseOneSign() ;

			GameObject player0 = throwPos[0].GetChild(0).gameObject ;
			player0.transform.parent = enemy3.transform ;
			Routine.make (MoveFromTo (player0,player0.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player1 = throwPos[1].GetChild(0).gameObject ;
			player1.transform.parent = enemy3.transform ;
			Routine.make (MoveFromTo (player1,player1.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player2 = throwPos[2].GetChild(0).gameObject ;
			player2.transform.parent = enemy3.transform ;
			Routine.make (MoveFromTo (player2,player2.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

			GameObject player3 = throwPos[3].GetChild(0).gameObject ;
			player3.transform.parent = enemy3.transform ;
			Routine.make (MoveFromTo (player3,player3.transform.localPosition,Vector3.zero,0.5f,true)).Start () ;

		}

		// Shows whatever round scores StatsCenter holds when OnSetDone arrives.
		roundScoreUs.text = StatsCenter.usRoundScore.ToString() ;
		roundScoreThem.text = StatsCenter.themRoundScore.ToString() ;

		roundScoreUs.Commit () ;
		roundScoreThem.Commit () ;

		// OnStartPlaying for the next trick is posted after 0.7 s, which outlasts the 0.5 s card
		// slides.
		Notification nextTurn = new Notification (NotificationType.OnStartPlaying) ;
		Routine.make (WaitAndFireMsg (nextTurn,0.7f)).Start () ;
	}

	void OnRoundDone (Notification note) {
		// Blocks input, hides the tarneeb signs and passes true to the interstitial controller.
		// The banner text is updated while it is still under scoreBanner; moving it to
		// bannerPosition then leaves scoreBanner empty, which makes OnGamePause ignore pauses
		// until NextRound returns the banner.
		pauseBlock.active = true ;

		player.HideTarneebAndBid () ;
		enemy1.HideTarneebAndBid () ;
		enemy2.HideTarneebAndBid () ;
		enemy3.HideTarneebAndBid () ;

		GoogleAdmobMobManagera.instance.InterstitialAdController(true);
		print("AdMob Done");

		scoreBanner.transform.GetChild (0).GetComponent<ScoreBanner>().UpdateScore () ;

		scoreBanner.transform.GetChild (0).parent = bannerPosition ;
		StartCoroutine (MoveFromTo (bannerPosition.GetChild(0).gameObject,bannerPosition.GetChild(0).localPosition,Vector3.zero,0.5f,false)) ;
	}

	void Pause () {
		Notification gameIsPaused = new Notification (NotificationType.OnGamePause);
		// Posting the notification reaches OnGamePause and any other listener for OnGamePause.
		NotificationCenter.defaultCenter.postNotification (gameIsPaused);
	}

	/// <summary>
	/// The guard stops the banner from being moved twice if the notification arrives while already
	/// paused or while the round's score banner is up.
	/// </summary>
	void OnGamePause (Notification note) {
		if (gamePause || scoreBanner.transform.childCount == 0)
			return ;

		pauseBlock.active = true ;
		scoreBanner.transform.GetChild (0).parent = bannerPosition ;
		// The slide runs on StartCoroutine while Routine.PauseAllRoutiens is called just after, so
		// the banner keeps moving while the Routine-started work is frozen.
		StartCoroutine (MoveFromTo (bannerPosition.GetChild(0).gameObject,bannerPosition.GetChild(0).localPosition,Vector3.zero,0.5f,false)) ;
		gamePause = true ;

		GoogleAdmobMobManagera.instance.BannerAdController(true);
		print("Admob Done");
		// Delays from WaitAndFireMsg and animations started with Routine.make stay frozen until
		// UnPauseAllRoutiens.
		Routine.PauseAllRoutiens () ;
	}

	void NextRound () {
		// Serves both resume and end of round. When paused, it only releases the routines.
		// Otherwise it clears the round scores and either posts OnStartNewRound or, when the game
		// is over, shows the winner banner and keeps pauseBlock on.
		pauseBlock.active = false ;
		
		if (gamePause) {
			gamePause = false ;
			Routine.UnPauseAllRoutiens () ;
		}
		else {
			roundScoreUs.text = "0" ;
			roundScoreThem.text = "0" ;

			roundScoreUs.Commit () ;
			roundScoreThem.Commit () ;

			if (!StatsCenter.gameOver) {
				print("Admob Done");

				GoogleAdmobMobManagera.instance.RequestInterstitial();

				Notification nextRound = new Notification(NotificationType.OnStartNewRound);
				NotificationCenter.defaultCenter.postNotification (nextRound);
			}
			else {
				Debug.Log("OVER");
				pauseBlock.active = true ; 

				GoogleAdmobMobManagera.instance.RequestInterstitial();
				print("AdmobDone");

				gameOverBanner.transform.GetChild (0).GetComponent<GameOverBanner>().ShowWinner () ;
				gameOverBanner.transform.GetChild (0).parent = gameOverBannerPosition ;
				Routine.make (MoveFromTo (gameOverBannerPosition.GetChild(0).gameObject,gameOverBannerPosition.GetChild(0).localPosition,Vector3.zero,0.5f,false)).Start () ;
			}
		}

		print("AdmobDone");

		GoogleAdmobMobManagera.instance.BannerAdController(false);
		// In every path the banner is moved back from bannerPosition to scoreBanner and snapped to
		// local zero, so bannerPosition must hold it at this point. This also restores the child
		// that OnGamePause checks for.
		bannerPosition.GetChild (0).parent = scoreBanner.transform ;
		scoreBanner.transform.GetChild (0).localPosition = Vector3.zero ;
	}

	void NewGame () {
		// Loads the scene named "menu", which ends this scene and runs OnDestroy.
		Application.LoadLevel ("menu") ;
	}

	/// <summary>
	/// Posts note after waitTime seconds; callers start it through Routine.make.
	/// </summary>
	IEnumerator WaitAndFireMsg (Notification note,float waitTime) {
		yield return new WaitForSeconds (waitTime) ;
		NotificationCenter.defaultCenter.postNotification(note) ;
	}

	/// <summary>
	/// t advances by deltaTime/time each frame: with time 0.5 at 60 fps that is about 0.033 per
	/// frame, or about 30 frames. Vector3.Lerp clamps t to 1, so the last frame lands exactly on
	/// pointB even if t overshoots. When destroy is true, the object is destroyed on arrival.
	/// </summary>
	IEnumerator MoveFromTo (GameObject g,Vector3 pointA,Vector3 pointB,float time,bool destroy) {
		float t = 0.0f ;
		while (t < 1.0f ) {
			t += Time.deltaTime / time ;
			g.transform.localPosition = Vector3.Lerp (pointA,pointB,t) ;
			yield return 0 ;
		}

		if (destroy)
			Destroy(g) ;
	}

}
