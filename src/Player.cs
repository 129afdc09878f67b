/*
 * Represents the seat driven by input: it keeps the dealt hand split into suit lists sorted by
 * rank, and it turns GameMind's Bid, PickTarneeb and Play requests into input notifications
 * instead of choosing itself. The bid answer comes back as OnPlayerBid, which stores the amount
 * and forwards it as OnBid. ThrowCard records the played card so GameMind can judge the trick, and
 * ResetSet and ResetRound clear per-trick and per-round state. Cards are strings made of a suit
 * letter followed by an integer rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : IParticipant {
     /// <summary>
     /// Whole hand in display order, rebuilt from the four suit lists by SortHand; ThrowCard
     /// removes a card from both hand and its suit list.
     /// </summary>
     List<string> hand;
     IParticipant playerOnRight;
     IParticipant partner;

     bool isDealer;
     bool didBid;
     bool isBidWinner;

     /// <summary>
     /// Card of the last finished trick, copied in ResetSet and zeroed by ResetRound.
     /// </summary>
     CardSigns previousThrownCardSign;
     int previousThrownCardNum;

     CardSigns currentThrownCardSign;
     int currentThrownCardNum;

     int numberOfWonSets;
     int currentBid;

     List<string> hearts;
     List<string> diamonds;
     List<string> clubs;
     List<string> spades;

     int playerNumber;

    public List<string> Hand
    {
        get { return hand; }
    }
	
	public List<string> Hearts
	{
		get {return hearts;}
	}
	public List<string> Diamonds
	{
		get {return diamonds;}
	}
	public List<string> Clubs
	{
		get {return clubs;}
	}
	public List<string> Spades
	{
		get {return spades;}
	}
    public bool IsBidWinner
    {
        get { return isBidWinner; }
        set { isBidWinner = value; }
    }

     /// <summary>
     /// userInfo must be a boxed int. currentBid is set before OnBid is posted because GameMind
     /// reads CurrentBid, not the payload.
     /// </summary>
     void OnPlayerBid(Notification note) 
     { 
         int bid = (int) note.userInfo;
         currentBid = bid;

         Notification note2 = new Notification(NotificationType.OnBid, bid);
         NotificationCenter.defaultCenter.postNotification(note2);
     }

     public Player(int player)  {
          playerNumber = player;
          currentThrownCardSign = CardSigns.NoSign;
          currentThrownCardNum = 0;
          previousThrownCardSign = CardSigns.NoSign;
          previousThrownCardNum = 0;
          hand = new List<string>();
          hearts = new List<string>();
          diamonds = new List<string>();
          clubs = new List<string>();
          spades = new List<string>();

          isDealer = false;
          didBid = false;

		// Stays registered until RemoveAllListners, which GameMind calls from OnDestroy.
		NotificationCenter.defaultCenter.addListener(OnPlayerBid, NotificationType.OnPlayerBid);
	}

     public void SetHand(string[] playerHand) {
          hand.Clear();
          hand.AddRange(playerHand);
          SortHand();
          // ToArray hands listeners a snapshot, so later throws do not change the posted hand.
          HandNotification notification = new HandNotification(NotificationType.OnDistributeCards, hand.ToArray());
          NotificationCenter.defaultCenter.postNotification(notification);
     }

     /// <summary>
     /// Splits the hand by first letter, bubble-sorts each suit by the number after the letter from
     /// high to low, and rebuilds hand as hearts, clubs, diamonds, spades. Example: h3, c5, h12, h7
     /// becomes h12, h7, h3, c5. A card whose first letter is not h, d, s or c is dropped from
     /// hand, and a non-numeric rank makes int.Parse throw.
     /// </summary>
     void SortHand() 
     {
          diamonds.Clear();
          hearts.Clear();
          spades.Clear();
          clubs.Clear();
          foreach(string card in hand) 
          {
               if(card[0] == 'h') hearts.Add(card);
               else if(card[0] == 'd') diamonds.Add(card);
               else if(card[0] == 's') spades.Add(card);
               else if(card[0] == 'c') clubs.Add(card);
          }

          if(hearts.Count > 0)
          {
               for(int i = hearts.Count-1; i > 0; i--) 
               {
                    for(int j=0; j<i; j++) 
                    {
                         int temp1 = int.Parse(hearts[j].Substring(1, hearts[j].Length-1));
                         int temp2 = int.Parse(hearts[j+1].Substring(1, hearts[j+1].Length-1));
                         if(temp1 < temp2)
                         {
                              string temp = hearts[j];
                              hearts[j] = hearts[j+1];
                              hearts[j+1] = temp;
                         }
                    }
               }
          }

          if(diamonds.Count > 0)
          {
               for(int i = diamonds.Count-1; i > 0; i--) 
               {
                    for(int j=0; j<i; j++) 
                    {
                         int temp1 = int.Parse(diamonds[j].Substring(1, diamonds[j].Length-1));
                         int temp2 = int.Parse(diamonds[j+1].Substring(1, diamonds[j+1].Length-1));
                         if(temp1 < temp2)
                         {
                              string temp = diamonds[j];
                              diamonds[j] = diamonds[j+1];
                              diamonds[j+1] = temp;
                         }
                    }
               }
          }

          if(spades.Count > 0)
          {
               for(int i = spades.Count-1; i > 0; i--) 
               {
                    for(int j=0; j<i; j++) 
                    {
                         int temp1 = int.Parse(spades[j].Substring(1, spades[j].Length-1));
                         int temp2 = int.Parse(spades[j+1].Substring(1, spades[j+1].Length-1));
                         if(temp1 < temp2)
                         {
                              string temp = spades[j];
                              spades[j] = spades[j+1];
                              spades[j+1] = temp;
                         }
                    }
               }
          }

          if(clubs.Count > 0)
          {
               for(int i = clubs.Count-1; i > 0; i--) 
               {
                    for(int j=0; j<i; j++) 
                    {
                         int temp1 = int.Parse(clubs[j].Substring(1, clubs[j].Length-1));
                         int temp2 = int.Parse(clubs[j+1].Substring(1, clubs[j+1].Length-1));
                         if(temp1 < temp2)
                         {
                              string temp = clubs[j];
                              clubs[j] = clubs[j+1];
                              clubs[j+1] = temp;
                         }
                    }
               }
          }

          hand.Clear();
          hand.AddRange(hearts);
          hand.AddRange(clubs);
          hand.AddRange(diamonds);
          hand.AddRange(spades);
     }

     /// <summary>
     /// Sets the thrown suit from the first letter and removes the card from that suit list, then
     /// parses the rank. An unknown letter leaves the previous sign in place and removes nothing
     /// from the suit lists.
     /// </summary>
     public void ThrowCard(string card) {
          switch(card[0])
          {
               case 'h':
                    currentThrownCardSign = CardSigns.Hearts;
                    hearts.Remove(card);
                    break; 

               case 'd':
                    currentThrownCardSign = CardSigns.Diamonds;
                    diamonds.Remove(card);
                    break; 

               case 's':
                    currentThrownCardSign = CardSigns.Spades;
                    spades.Remove(card);
                    break; 

               case 'c':
                    currentThrownCardSign = CardSigns.Clubs;
                    clubs.Remove(card);
                    break; 
               
               default:
                    break;


          }

          currentThrownCardNum = int.Parse(card.Substring(1, card.Length-1));

          // A card not in the hand changes only the recorded sign and rank.
          if(hand.Contains(card))
          {
               hand.Remove(card);
          }
     }

     public void SetRightPlayer(IParticipant right){
          playerOnRight = right;
     }

     public void SetPartner(IParticipant partner) {
          this.partner = partner;
     }

     

     

     

     /// <summary>
     /// Posts OnInputBid with the bid to beat and whether passing is allowed; the answer returns
     /// through OnPlayerBid.
     /// </summary>
     public void Bid(int highestBid, bool canPass) 
     {
          InputBidNotification note = new InputBidNotification(NotificationType.OnInputBid, highestBid, canPass);
          NotificationCenter.defaultCenter.postNotification(note);
     }

    

     public void PickTarneeb()
	{
		Notification note = new Notification(NotificationType.OnInputPickTarneeb);
		NotificationCenter.defaultCenter.postNotification(note); 
	}

     /// <summary>
     /// Works out which suit the input must follow: the led suit while this hand still holds any
     /// card of it, otherwise NoSign; leading (NoSign passed in) also gives NoSign. Example: Clubs
     /// led with no clubs left gives NoSign.
     /// </summary>
     public void Play(CardSigns currentPlayingSign, int numberOfthrownCards)
	{
          CardSigns sign;
          if(currentPlayingSign == CardSigns.Hearts)
          {
               if(hearts.Count > 0) 
               {
                    sign = CardSigns.Hearts;
               }
               else
               {
                    sign = CardSigns.NoSign;
               }
               
          }
          else if(currentPlayingSign == CardSigns.Diamonds)
          {
               if(diamonds.Count > 0)
               {
                    sign = CardSigns.Diamonds;
               }
               else
               {
                    sign = CardSigns.NoSign;
               }
          }
          else if(currentPlayingSign == CardSigns.Clubs)
          {
               if(clubs.Count > 0){
                    sign = CardSigns.Clubs;
               }
               else{
                    sign = CardSigns.NoSign;
               }
          }
          else if(currentPlayingSign == CardSigns.Spades)
          {
               if(spades.Count > 0){
                    sign = CardSigns.Spades;
               }
               else{
                    sign = CardSigns.NoSign;
               }
          }
          else
          {
               sign = CardSigns.NoSign;
          }
          
          Notification note = new Notification(NotificationType.OnInputThrow, sign);
          NotificationCenter.defaultCenter.postNotification(note); 
	}

     /// <summary>
     /// Clears trick records, won tricks and bid for a new round; the hand and suit lists are left
     /// as they are, and SetHand clears them.
     /// </summary>
     public void ResetRound()
     {
          currentThrownCardSign = CardSigns.NoSign;
		currentThrownCardNum = 0;
		previousThrownCardSign = CardSigns.NoSign;
		previousThrownCardNum = 0;
		
		numberOfWonSets = 0;
          currentBid = 0;
     }

     /// <summary>
     /// Called after tricks 1 to 12. The card is recorded as its code, suit letter and rank, so
     /// Hearts and 12 record "h12".
     /// </summary>
     public void ResetSet()
     {
          // The previous fields keep this trick's card until the next ResetSet or ResetRound.
          previousThrownCardSign = currentThrownCardSign;
		previousThrownCardNum = currentThrownCardNum;
		
          AIAgent.thrownSoFar.Add(char.ToLower(currentThrownCardSign.ToString()[0]) + currentThrownCardNum.ToString());
          
		currentThrownCardSign = CardSigns.NoSign;
		currentThrownCardNum = 0;
     }

     public IParticipant PlayerOnRight
     {
          get {return playerOnRight;}
     }
	public CardSigns PreviousThrownCardSign
	{
		get {return previousThrownCardSign;}
	}
	public int PreviousThrownCardNumber
	{
		get {return previousThrownCardNum;}
	}
	public CardSigns CurrentThrownCardSign
	{
		get { return currentThrownCardSign; }
	}
	public int CurrentThrownCardNumber
	{
		get {return currentThrownCardNum;}
	}
	/// <summary>
	/// Settable because GameMind increments it for each trick this seat wins.
	/// </summary>
	public int NumberOfWonSets
	{
		get {return numberOfWonSets;}
		set {numberOfWonSets = value;}
	}
     /// <summary>
     /// Read-only here; it changes only through OnPlayerBid and ResetRound.
     /// </summary>
     public int CurrentBid {
          get {return currentBid;}
     }
     public int PlayerNumber
	{
		get {return playerNumber;}
	}
     public void RemoveAllListners()
     {
          NotificationCenter.defaultCenter.removeListener(OnPlayerBid, NotificationType.OnPlayerBid);
     }
}
