/*
 * Runs a four-seat tarneeb card game by reacting to NotificationCenter messages: the deal opens
 * bidding, bids are gathered until one holder remains, that holder picks the tarneeb suit, then
 * cards are played trick by trick and scored. Each handler updates shared turn state
 * (currentPlayer, highestBidder, the counters) and answers either by calling the current
 * participant's Bid, PickTarneeb or Play or by posting the next phase message. Outgoing messages
 * go through WaitAndFireMsg, so listeners run after the handler returns. Scores live in
 * StatsCenter, and InitializeNewGame must run before InitializeNewRound, which starts each hand.
 */
using UnityEngine;
using System.Collections;

public class GameMind : MonoBehaviour {
	
	private CardDeck deck;
     private IParticipant player;
	private IParticipant enemy1;
	private IParticipant enemy2;
	private IParticipant enemy3;
	private IParticipant dealer;

     /// <summary>
     /// Participant whose turn it is; after a trick it becomes the trick winner, who leads the next
     /// one.
     /// </summary>
     private IParticipant currentPlayer;
     private IParticipant highestBidder;
     /// <summary>
     /// Players outbid during the first bidding round, asked again in list order in the second
     /// round; a displaced holder is appended and a listed player who does not raise is removed.
     /// </summary>
     private System.Collections.Generic.List<IParticipant> listOfBidders;
	private bool isFirstBiddingRound;

     /// <summary>
     /// Cards thrown in the current trick (0 to 4) and tricks finished this round (0 to 13).
     /// </summary>
     private int numOfThrownCards;
     private int numOfSets;

     /// <summary>
     /// Public and static, so other classes can read the tarneeb suit and the previous trick's led
     /// suit without a GameMind reference.
     /// </summary>
     public static CardSigns currentTarneebSign;
     public static CardSigns previousPlayingSign;
     /// <summary>
     /// Suit led in the current trick; NoSign until the trick's first card is thrown.
     /// </summary>
     private CardSigns currentPlayingSign;
     private bool isNewGame;
     private bool isRoundDone;
	
	private void OnApplicationQuit()
	{
	}

	void OnEnable()
	{
		Debug.Log("NEW GAME");
		NotificationCenter.defaultCenter.addListener(OnCardThrown, NotificationType.OnCardThrow);
		NotificationCenter.defaultCenter.addListener(OnDistAnimDone, NotificationType.OnSceneDistAnimDone);

		NotificationCenter.defaultCenter.addListener(OnTarneebPicked, NotificationType.OnTarneebPicked);
		NotificationCenter.defaultCenter.addListener(OnBid, NotificationType.OnBid);
		NotificationCenter.defaultCenter.addListener(OnStartPickingTarneeb, NotificationType.OnStartPickingTarneeb);
		NotificationCenter.defaultCenter.addListener(OnStartPlaying, NotificationType.OnStartPlaying);
		NotificationCenter.defaultCenter.addListener(OnStartNewRound, NotificationType.OnStartNewRound);
	}
	
	/// <summary>
	/// Unhooks the human Player's bid listener, then removes the listeners that OnEnable registered
	/// on this object.
	/// </summary>
	void OnDestroy()
	{
		player.RemoveAllListners();
		player = null;
		enemy1 = null;
		enemy2 = null;
		enemy3 = null;
		NotificationCenter.defaultCenter.removeListener(OnCardThrown, NotificationType.OnCardThrow);
		NotificationCenter.defaultCenter.removeListener(OnDistAnimDone, NotificationType.OnSceneDistAnimDone);

		NotificationCenter.defaultCenter.removeListener(OnTarneebPicked, NotificationType.OnTarneebPicked);
		NotificationCenter.defaultCenter.removeListener(OnBid, NotificationType.OnBid);
		NotificationCenter.defaultCenter.removeListener(OnStartPickingTarneeb, NotificationType.OnStartPickingTarneeb);
		NotificationCenter.defaultCenter.removeListener(OnStartPlaying, NotificationType.OnStartPlaying);
		NotificationCenter.defaultCenter.removeListener(OnStartNewRound, NotificationType.OnStartNewRound);
	}
	
	// Use this for initialization
	void Start () {
		// Order matters: round setup uses the deck, participants and bidder list that
		// InitializeNewGame creates.
		InitializeNewGame();
		InitializeNewRound();
	}
	
	
	void InitializeNewGame()
	{
		deck = new CardDeck();
		
		isNewGame = true;
		StatsCenter.themOverallScore = 0;
		StatsCenter.usOverallScore = 0;
		StatsCenter.gameOver = false;
		
		// Seats go round through PlayerOnRight as 0, 1, 2, 3, 0, and partners sit two seats apart,
		// so seats 0 and 2 form the 'us' team and 1 and 3 'them'.
		player = new Player(0);
		enemy1 = new Enemy(1);
		enemy2 = new Enemy(2);
		enemy3 = new Enemy(3);
			
		player.SetRightPlayer(enemy1);
		enemy1.SetRightPlayer(enemy2);
		enemy2.SetRightPlayer(enemy3);
		enemy3.SetRightPlayer(player);

		player.SetPartner(enemy2);
		enemy2.SetPartner(player);
		enemy1.SetPartner(enemy3);
		enemy3.SetPartner(enemy1);

		listOfBidders = new System.Collections.Generic.List<IParticipant>();
		// Shared record of played cards, filled by ResetSet after each trick and cleared in
		// RoundEnded.
		AIAgent.thrownSoFar = new System.Collections.Generic.List<string>();
	}
	
	void InitializeNewRound()
	{
		// The first round of a game is dealt by seat 0, and each later round passes the deal one
		// seat to the right.
		if(isNewGame){
			dealer = player;
			isNewGame = false;
		}
		else{
			dealer = dealer.PlayerOnRight;
		}
		
		isRoundDone = false;
		
		isFirstBiddingRound = true;
		
		player.ResetRound();
		enemy1.ResetRound();
		enemy2.ResetRound();
		enemy3.ResetRound();
		
		listOfBidders.Clear();
		currentPlayer = null;
		highestBidder = null;
		
		previousPlayingSign = CardSigns.NoSign;
		currentPlayingSign = CardSigns.NoSign;
		currentTarneebSign = CardSigns.NoSign;
		
		StatsCenter.usRoundScore = 0;
		StatsCenter.themRoundScore = 0;
		
		numOfThrownCards = 0;
		numOfSets = 0;

		deck.ShuffleDeck();
		// Cards go to the dealer's right first and to the dealer last, the same order in which
		// OnDistAnimDone opens bidding.
		deck.DistributeCards(dealer.PlayerOnRight, dealer.PlayerOnRight.PlayerOnRight, dealer.PlayerOnRight.PlayerOnRight.PlayerOnRight, dealer);
	}

	// Update is called once per frame
	void Update ()
	{

	}

     /// <summary>
     /// Called after a trick's fourth card. Tricks 1 to 12 score the trick, clear per-trick state
     /// and keep the led suit; the 13th scores the trick and ends the round without calling
     /// ResetSet.
     /// </summary>
     void SetEnded()
     {
		numOfSets++;

		if(numOfSets < 13){
			AnalyseThrownSet();
			Notification note = new Notification(NotificationType.OnSetDone, (object)currentPlayer.PlayerNumber);
			// The payload is the trick winner's seat, because AnalyseThrownSet has already made
			// the winner currentPlayer.
			Routine.make(WaitAndFireMsg(note, 0f)).Start();
			numOfThrownCards = 0;
			
			player.ResetSet();
			enemy1.ResetSet();
			enemy2.ResetSet();
			enemy3.ResetSet();
			
			previousPlayingSign = currentPlayingSign;
		}
		else{
			isRoundDone = true;
			
			AnalyseThrownSet();

			Notification note = new Notification(NotificationType.OnSetDone, (object)currentPlayer.PlayerNumber);
			Routine.make(WaitAndFireMsg(note, 0f)).Start();
			numOfThrownCards = 0;
			RoundEnded();
		}
     }

     /// <summary>
     /// currentPlayer is the fourth thrower here, so one step right is the leader and the array
     /// holds the trick in throw order. The lead card starts as best; a later card takes over if it
     /// has the best card's suit and a higher number, or if it is tarneeb while the best is not.
     /// Example with spades as tarneeb: h10, h13, s2, h14 gives h13 over h10, then s2 over h13, and
     /// h14 no longer matches the best suit, so the s2 thrower wins.
     /// </summary>
     void AnalyseThrownSet()
     {
		IParticipant[] players = new IParticipant[]{currentPlayer.PlayerOnRight, currentPlayer.PlayerOnRight.PlayerOnRight, currentPlayer.PlayerOnRight.PlayerOnRight.PlayerOnRight, currentPlayer.PlayerOnRight.PlayerOnRight.PlayerOnRight.PlayerOnRight};
		IParticipant max = players[0];
		
		// When the lead is itself tarneeb, only other tarneeb cards can compete.
		if(max.CurrentThrownCardSign == currentTarneebSign)
		{
			for(int i=1; i<players.Length; i++)
			{
				if((players[i] as IParticipant).CurrentThrownCardSign == currentTarneebSign)
				{
					if(max.CurrentThrownCardNumber < players[i].CurrentThrownCardNumber)
					{
						max = players[i];
					}
				}
			}
		}
		else
		{
			for(int i=1; i<players.Length; i++)
			{
				if(players[i].CurrentThrownCardSign == max.CurrentThrownCardSign)
				{
					if(max.CurrentThrownCardNumber < players[i].CurrentThrownCardNumber)
					{
						max = players[i];
					}

				}
				else if(players[i].CurrentThrownCardSign == currentTarneebSign)
				{
					max = players[i];
				}
			}
		}

		// The win count feeds RoundEnded's contract check, and the winner becomes currentPlayer so
		// it leads the next trick.
		max.NumberOfWonSets++;
		currentPlayer = max;
		Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
		Routine.make(WaitAndFireMsg(note1, 0f)).Start();
		
		// Round score counts tricks per team: seats 0 and 2 score for 'us', seats 1 and 3 for
		// 'them'.
		if(max.PlayerNumber == 0 || max.PlayerNumber == 2)
		{
			StatsCenter.usRoundScore++;
		}
		else if(max.PlayerNumber == 1 || max.PlayerNumber == 3)
		{
			StatsCenter.themRoundScore++;
		}

     }


     /// <summary>
     /// The bidding side makes its contract when the tricks of the bidder and its partner
     /// (PlayerOnRight twice) reach the bid. If it makes it, that side adds its round tricks and
     /// the other side adds nothing. If it misses, the bidder's side loses the bid and the other
     /// side adds its tricks. Example: 'us' bid 7 and win 5 of 13, so us loses 7 and them gains 8.
     /// </summary>
     void RoundEnded()
     {
		Debug.Log(highestBidder.CurrentBid);
		Debug.Log(highestBidder.NumberOfWonSets + highestBidder.PlayerOnRight.PlayerOnRight.NumberOfWonSets);
		
		if(highestBidder.CurrentBid <= (highestBidder.NumberOfWonSets + highestBidder.PlayerOnRight.PlayerOnRight.NumberOfWonSets))
		{
			if(highestBidder.PlayerNumber == 0 || highestBidder.PlayerNumber == 2)
			{
				StatsCenter.usOverallScore += StatsCenter.usRoundScore;
			}
			else if(highestBidder.PlayerNumber == 1 || highestBidder.PlayerNumber == 3)
			{
				StatsCenter.themOverallScore += StatsCenter.themRoundScore;
			}
		}
		else
		{
			if(highestBidder.PlayerNumber == 0 || highestBidder.PlayerNumber == 2)
			{
				StatsCenter.usOverallScore -= highestBidder.CurrentBid;
				StatsCenter.themOverallScore += StatsCenter.themRoundScore;
			}
			else if(highestBidder.PlayerNumber == 1 || highestBidder.PlayerNumber == 3)
			{
				StatsCenter.themOverallScore -= highestBidder.CurrentBid;
				StatsCenter.usOverallScore += StatsCenter.usRoundScore;
			}

		}
		
		AIAgent.thrownSoFar.Clear();
		
        Notification note = new Notification(NotificationType.OnRoundDone);
        Routine.make(WaitAndFireMsg(note, 0f)).Start();
		
        // gameOver is set before the deferred OnRoundDone is posted, so that message's listeners
        // already see the final flag.
        if(StatsCenter.themOverallScore >= 51)
        {
            GameEnded();
        }
        else if(StatsCenter.usOverallScore >= 51)
        {
            GameEnded();
        }
     }

     void GameEnded()
     {
         StatsCenter.gameOver = true;

     }

     /// <summary>
     /// Deals the next hand; bidding resumes when OnSceneDistAnimDone arrives.
     /// </summary>
     void OnStartNewRound(Notification note)
     {
         InitializeNewRound();
     }

     /// <summary>
     /// The payload is the thrown card's board object, and its name is the card code (suit letter
     /// plus rank) passed to ThrowCard. After cards one to three the turn passes right, and the
     /// next participant is asked to play with the led suit and the count so far; the fourth card
     /// closes the trick.
     /// </summary>
     void OnCardThrown(Notification note)
     {
		GameObject cardBoard = (GameObject) note.userInfo;
         currentPlayer.ThrowCard(cardBoard.name);
		
		// currentPlayingSign is reset only in OnStartPlaying, so every trick has to begin through
		// that handler.
		if(currentPlayingSign == CardSigns.NoSign)
		{
			currentPlayingSign = currentPlayer.CurrentThrownCardSign;
		}

         numOfThrownCards++;

         if(numOfThrownCards < 4)
         {
             currentPlayer = currentPlayer.PlayerOnRight;
             
             Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
             Routine.make(WaitAndFireMsg(note1, 0f)).Start();
             
             currentPlayer.Play(currentPlayingSign, numOfThrownCards);
         }
         else
         {
             SetEnded();
         }
     }

     

     /// <summary>
     /// Reads the amount from currentPlayer.CurrentBid, which the bidder sets before posting OnBid.
     /// In the first round each seat from the dealer's right to the dealer answers once: the first
     /// answer becomes the holder whatever its amount, and each higher bid pushes the old holder
     /// onto listOfBidders. In the second round listed players are asked in order until the list is
     /// empty, and then the holder picks the tarneeb.
     /// </summary>
     void OnBid(Notification note)
     {
		if(isFirstBiddingRound)
		{
			if(highestBidder == null)
			{
				highestBidder = currentPlayer;
				highestBidder.IsBidWinner = true;
			}
			else if(currentPlayer.CurrentBid > highestBidder.CurrentBid)
			{
				listOfBidders.Add(highestBidder);
				
				highestBidder.IsBidWinner = false;
				highestBidder = currentPlayer;
				highestBidder.IsBidWinner = true;
			}
			
			
			if(currentPlayer != dealer){
				currentPlayer = currentPlayer.PlayerOnRight;
				
				Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
				Routine.make(WaitAndFireMsg(note1, 0f)).Start();
				
				// The dealer is the first round's last chance, so when the highest bid is still 0
				// it is asked with canPass false.
				if(currentPlayer == dealer && highestBidder.CurrentBid == 0){
					currentPlayer.Bid(highestBidder.CurrentBid, false);
				}
				else{
					currentPlayer.Bid(highestBidder.CurrentBid, true);
				}
			}
			else
			{
				// Example with dealer seat 0: seat 1 bids 7 and holds, seat 2 bids 8 (list [1],
				// holder 2), seat 3 does not go higher, seat 0 bids 9 (list [1, 2], holder 0);
				// seat 1 is then asked to beat 9.
				isFirstBiddingRound = false;
				
				if(listOfBidders.Count > 0){
					
					currentPlayer = listOfBidders[0];
				
					Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
					Routine.make(WaitAndFireMsg(note1, 0f)).Start();
					
					currentPlayer.Bid(highestBidder.CurrentBid, true);
				}
				else{
					currentPlayer = highestBidder;
					
					Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
					Routine.make(WaitAndFireMsg(note1, 0f)).Start();
					
					Notification note2 = new Notification(NotificationType.OnPhasePickingTarneeb);
					Routine.make(WaitAndFireMsg(note2, 0f)).Start();
				}
				
			}
		}
		else
		{
			// A listed player who raises trades places with the holder, and one who does not is
			// dropped. Continuing the example: seat 1 bids 10, so the list becomes [2, 0] and seat
			// 1 holds.
			if(listOfBidders.Contains(currentPlayer))
			{
				if(currentPlayer.CurrentBid > highestBidder.CurrentBid)	
				{
					listOfBidders.Remove(currentPlayer);
					listOfBidders.Add(highestBidder);
					
					highestBidder.IsBidWinner = false;
					highestBidder = currentPlayer;
					highestBidder.IsBidWinner = true;
				}
				else
				{
					listOfBidders.Remove(currentPlayer);
				}
			}
         
			if(listOfBidders.Count > 0){
				currentPlayer = listOfBidders[0];
				
				Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
				Routine.make(WaitAndFireMsg(note1, 0f)).Start();
				
				currentPlayer.Bid(highestBidder.CurrentBid, true);
			}
			else{
				currentPlayer = highestBidder;
				
				Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
				Routine.make(WaitAndFireMsg(note1, 0f)).Start();
				
				Notification note2 = new Notification(NotificationType.OnPhasePickingTarneeb);
				Routine.make(WaitAndFireMsg(note2, 0f)).Start();
			}

		}
     }
	
	void OnStartPickingTarneeb(Notification note)
	{
		currentPlayer.PickTarneeb();
	}
	
	void OnTarneebPicked(Notification note)
	{
		TarneebNotification tarneebNote = (TarneebNotification)note;

		currentTarneebSign = tarneebNote.sign;
		
		Notification note2 = new Notification(NotificationType.OnPhaseBeginRound);
		Routine.make(WaitAndFireMsg(note2, 0f)).Start();
	}
	
	/// <summary>
	/// Asks currentPlayer to lead with no suit to follow; this is the bid holder for the first
	/// trick and the last trick's winner after that. It does nothing once the 13th trick has ended
	/// the round.
	/// </summary>
	void OnStartPlaying(Notification note)
	{
		if(!isRoundDone)
		{
			currentPlayingSign = CardSigns.NoSign;
			currentPlayer.Play(currentPlayingSign, numOfThrownCards);
		}

	}

     /// <summary>
     /// Bidding opens at the first seat dealt to, with no bid to beat yet.
     /// </summary>
     void OnDistAnimDone(Notification note)
     {
         Notification note2 = new Notification(NotificationType.OnPhaseBidding);
         Routine.make(WaitAndFireMsg(note2, 0f)).Start();

		currentPlayer = dealer.PlayerOnRight;
		
		Notification note1 = new Notification(NotificationType.OnChangeCurrentPlayer, (object)currentPlayer.PlayerNumber);
		Routine.make(WaitAndFireMsg(note1, 0f)).Start();

		currentPlayer.Bid(0, true);
     }

     /// <summary>
     /// Even with a waitTime of 0 the post is deferred, because Routine.DoWork skips a frame first;
     /// listeners therefore run after the calling handler has finished changing state.
     /// </summary>
     IEnumerator WaitAndFireMsg(Notification note, float waitTime)
     {
         yield return new WaitForSeconds(waitTime);
         NotificationCenter.defaultCenter.postNotification(note); 
     }
}
