/*
 * An AI-controlled seat: it keeps its hand both as one list and split by suit, records the card it
 * threw this trick and the one before, and hands every decision to an AIAgent chosen from the menu
 * difficulty. SetHand loads and analyses a deal, Bid and PickTarneeb run the bidding, and Play
 * picks a card, which ThrowCard removes. ResetSet closes a trick and ResetRound clears round
 * state. Results leave through NotificationCenter notifications rather than return values.
 */
using System.Collections.Generic;

public class Enemy : IParticipant
{
    /// <summary>
    /// The hand in the order SortHand builds; the four suit lists hold the same cards, each sorted
    /// by descending rank.
    /// </summary>
    private List<string> hand;
    private List<string> hearts;
    private List<string> diamonds;
    private List<string> clubs;
    private List<string> spades;


    private IParticipant playerOnRight;
    private IParticipant partner;


    private bool isDealer;
    private bool didBid;
    private bool isBidWinner;


    /// <summary>
    /// The card of the current trick and the one from the previous trick; ResetSet moves the
    /// current card into the previous one.
    /// </summary>
    private CardSigns previousThrownCardSign;
    private int previousThrownCardNum;
    private CardSigns currentThrownCardSign;
    private int currentThrownCardNum;
    private int numberOfWonSets;
    private int currentBid;
    private int playerNumber;
    /// <summary>
    /// Stays null when the difficulty is not 0 to 3.
    /// </summary>
    private AIAgent agent;




    public Enemy(int enemyNum)
    {
        hand = new List<string>();

        isDealer = false;
        didBid = false;

        currentThrownCardSign = CardSigns.NoSign;
        currentThrownCardNum = 0;

        previousThrownCardSign = CardSigns.NoSign;
        previousThrownCardNum = 0;

        playerNumber = enemyNum;

        hearts = new List<string>();
        diamonds = new List<string>();
        clubs = new List<string>();
        spades = new List<string>();
        // Difficulty 2 gives AIAgentSuperHard to every enemy except player 2, which gets
        // AIAgentHard.
        switch (MenuGlobalData.difficaulty)
        {
            case 0:
                agent = new AIAgentEasy();
                break;
            case 1:
                agent = new AIAgentHard();
                break;
            case 2:
                if (enemyNum != 2)
                {
                    agent = new AIAgentSuperHard();
                }
                else
                {
                    agent = new AIAgentHard();
                }
                break;
            case 3:
                agent = new AIAgentImpossible();
                break;

        }


    }


    /// <summary>
    /// Returns the live list, so changes made by callers change this seat's hand.
    /// </summary>
    public System.Collections.Generic.List<string> Hand
    {
        get { return hand; }
    }

    public System.Collections.Generic.List<string> Hearts
    {
        get { return hearts; }
    }

    public System.Collections.Generic.List<string> Diamonds
    {
        get { return diamonds; }
    }

    public System.Collections.Generic.List<string> Clubs
    {
        get { return clubs; }
    }

    public System.Collections.Generic.List<string> Spades
    {
        get { return spades; }
    }

    public bool IsBidWinner
    {
        get { return isBidWinner; }
        set { isBidWinner = value; }
    }

    /// <summary>
    /// Replaces the hand, sorts it, then lets the agent compute its hand strength before the new
    /// hand is announced; CalculateHCP needs SortHand to have filled hearts, spades, diamonds and
    /// clubs first.
    /// </summary>
    public void SetHand(string[] playerHand)
    {
        hand.Clear();
        hand.AddRange(playerHand);

        SortHand();
        agent.CalculateHCP(hand, hearts, spades, diamonds, clubs);
        EnemyHandNotification note = new EnemyHandNotification(NotificationType.OnDistributeEnemyCards,
            hand.ToArray(), playerNumber);
        NotificationCenter.defaultCenter.postNotification(note);

    }

    /// <summary>
    /// Buckets cards by their first letter, bubble-sorts each suit by rank in descending order, and
    /// rebuilds hand as hearts, clubs, diamonds, spades. A card whose first letter is not h, d, s
    /// or c is dropped. Example: for hearts h3, h14, h10, the first pass moves h3 past h14 and then
    /// past h10, giving h14, h10, h3.
    /// </summary>
    void SortHand()
    {

        hearts.Clear();
        diamonds.Clear();
        clubs.Clear();
        spades.Clear();


        foreach (string s in hand)
        {

            switch (s[0])
            {
                case 'h':
                    hearts.Add(s);

                    break;
                case 'd':
                    diamonds.Add(s);

                    break;
                case 's':
                    spades.Add(s);

                    break;
                case 'c':
                    clubs.Add(s);

                    break;
            }


        }

        if (hearts.Count > 0)
        {
            for (int i = hearts.Count - 1; i > 0; i--)
            {
                for (int a = 0; a < i; a++)
                {
                    // Substring from index 1 strips the suit letter, so "h12" parses as 12; ranks
                    // compare as numbers, not as text, so 10 sorts above 9.
                    int currentVal = int.Parse(hearts[a].Substring(1, hearts[a].Length - 1));
                    int nextVal = int.Parse(hearts[a + 1].Substring(1, hearts[a + 1].Length - 1));
                    if (currentVal < nextVal)
                    {
                        string temp = hearts[a];
                        hearts[a] = hearts[a + 1];
                        hearts[a + 1] = temp;
                    }
                }
            }
        }
        //Sort Diamonds
        if (diamonds.Count > 0)
        {
            for (int i = diamonds.Count - 1; i > 0; i--)
            {
                for (int a = 0; a < i; a++)
                {
                    int currentVal = int.Parse(diamonds[a].Substring(1, diamonds[a].Length - 1));
                    int nextVal = int.Parse(diamonds[a + 1].Substring(1, diamonds[a + 1].Length - 1));
                    if (currentVal < nextVal)
                    {
                        string temp = diamonds[a];
                        diamonds[a] = diamonds[a + 1];
                        diamonds[a + 1] = temp;
                    }
                }
            }
        }

        //Sort Spades
        if (spades.Count > 0)
        {
            for (int i = spades.Count - 1; i > 0; i--)
            {
                for (int a = 0; a < i; a++)
                {

                    int currentVal = int.Parse(spades[a].Substring(1, spades[a].Length - 1));
                    int nextVal = int.Parse(spades[a + 1].Substring(1, spades[a + 1].Length - 1));

                    if (currentVal < nextVal)
                    {
                        string temp = spades[a];
                        spades[a] = spades[a + 1];
                        spades[a + 1] = temp;
                    }
                }
            }
        }

        //Sort Clubs
        if (clubs.Count > 0)
        {
            for (int i = clubs.Count - 1; i > 0; i--)
            {
                for (int a = 0; a < i; a++)
                {
                    int currentVal = int.Parse(clubs[a].Substring(1, clubs[a].Length - 1));
                    int nextVal = int.Parse(clubs[a + 1].Substring(1, clubs[a + 1].Length - 1));
                    if (currentVal < nextVal)
                    {
                        string temp = clubs[a];
                        clubs[a] = clubs[a + 1];
                        clubs[a + 1] = temp;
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
    /// Records the thrown card's suit and rank for comparing the trick, removes the card from its
    /// suit list and from hand, then announces the shortened hand. With an unknown first letter the
    /// suit keeps its previous value; a rank that is not a number makes int.Parse throw.
    /// </summary>
    public void ThrowCard(string card)
    {
        switch (card[0])
        {
            case 'h':
                currentThrownCardSign = CardSigns.Hearts;
                if (hearts.Contains(card))
                {
                    hearts.Remove(card);
                }
                break;

            case 'd':
                currentThrownCardSign = CardSigns.Diamonds;
                if (diamonds.Contains(card))
                {
                    diamonds.Remove(card);
                }
                break;

            case 's':
                currentThrownCardSign = CardSigns.Spades;
                if (spades.Contains(card))
                {
                    spades.Remove(card);
                }
                break;

            case 'c':
                currentThrownCardSign = CardSigns.Clubs;
                if (clubs.Contains(card))
                {
                    clubs.Remove(card);
                }
                break;

        }

        currentThrownCardNum = int.Parse(card.Substring(1, card.Length - 1));

        if (hand.Contains(card))
        {
            hand.Remove(card);
        }

        // Uses the same notification type as dealing, carrying the hand after the card is removed.
        EnemyHandNotification note = new EnemyHandNotification(NotificationType.OnDistributeEnemyCards,
           hand.ToArray(), playerNumber);
        NotificationCenter.defaultCenter.postNotification(note);

    }


    public void SetRightPlayer(IParticipant right)
    {

        playerOnRight = right;
    }

    public void SetPartner(IParticipant partner)
    {
        this.partner = partner;
    }


    /// <summary>
    /// Refreshes the agent's view of the table before each bid: this seat, its partner, its
    /// right-hand player and the partner's right-hand player. SetPartner must have run first, or
    /// reading partner.PlayerOnRight fails on a null partner.
    /// </summary>
    public void Bid(int highestBid, bool canPass)
    {
        agent.SetPlayers(this, partner, playerOnRight, partner.PlayerOnRight);
        // The notification is built with bid 0 and filled in once MakeBid returns.
        EnemyBidNotification note = new EnemyBidNotification(NotificationType.OnSceneShowBid, 0, playerNumber);
        currentBid = agent.MakeBid(highestBid, canPass);

        note.enemyBid = currentBid;

        NotificationCenter.defaultCenter.postNotification(note);
    }

    public void PickTarneeb()
    {
        CardSigns signPicked = agent.PickTarneeb();

        TarneebNotification note = new TarneebNotification(NotificationType.OnTarneebPicked,
        signPicked, currentBid, playerNumber);

        NotificationCenter.defaultCenter.postNotification(note);
    }


    /// <summary>
    /// Only announces the chosen card; the hand stays unchanged here, because ThrowCard does the
    /// removal.
    /// </summary>
    public void Play(CardSigns currentPlayingSign, int numberOfthrownCards)
    {
        string card = agent.PickCard(hand, currentPlayingSign, numberOfthrownCards);

        EnemyPlayNotification note2 = new EnemyPlayNotification(NotificationType.OnEnemyPlay, card,
            playerNumber);
        NotificationCenter.defaultCenter.postNotification(note2);

    }


    /// <summary>
    /// Clears trick state, bid state and the won-set count, and resets the agent; the hand and suit
    /// lists stay until the next SetHand.
    /// </summary>
    public void ResetRound()
    {
        currentThrownCardSign = CardSigns.NoSign;
        currentThrownCardNum = 0;

        previousThrownCardSign = CardSigns.NoSign;
        previousThrownCardNum = 0;

        numberOfWonSets = 0;

        currentBid = 0;

        agent.Rest();
    }

    /// <summary>
    /// Closes a trick: the card just played becomes the previous one and is logged in the shared
    /// thrownSoFar list as its card code, suit letter plus rank, e.g. "h12".
    /// </summary>
    public void ResetSet()
    {
        previousThrownCardSign = currentThrownCardSign;
        previousThrownCardNum = currentThrownCardNum;
        // If no card was thrown this trick, the sign is NoSign and the entry becomes "n0".
        AIAgent.thrownSoFar.Add(char.ToLower(currentThrownCardSign.ToString()[0]) + "" + currentThrownCardNum);
        currentThrownCardSign = CardSigns.NoSign;
        currentThrownCardNum = 0;


    }

    #region IParticipant impl
    public IParticipant PlayerOnRight
    {
        get
        {
            return playerOnRight;
        }
    }

    public CardSigns PreviousThrownCardSign
    {
        get { return previousThrownCardSign; }
    }

    public int PreviousThrownCardNumber
    {
        get { return previousThrownCardNum; }
    }

    public CardSigns CurrentThrownCardSign
    {
        get { return currentThrownCardSign; }
    }

    public int CurrentThrownCardNumber
    {
        get { return currentThrownCardNum; }
    }

    public int NumberOfWonSets
    {
        get { return numberOfWonSets; }
        set { numberOfWonSets = value; }
    }

    public int CurrentBid
    {
        get { return currentBid; }
    }

    public int PlayerNumber
    {
        get { return playerNumber; }
    }

    #endregion


    public void RemoveAllListners()
    {
    }
}
