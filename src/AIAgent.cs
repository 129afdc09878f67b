/*
 * Base for a computer player in a four-player trick-taking game where one suit, the tarneeb, beats
 * all others. Once seating is known, SetPlayers stores the other three participants. CalculateHCP
 * is then called with the dealt suit lists and scores them, and PickTarneeb chooses the suit with
 * the most points. During play, the helper methods read this agent's own lists, every other
 * participant's lists through IParticipant, the static thrownSoFar record and the static GameMind
 * signs, and return a card string, a suit or a count. Card strings are a suit letter followed by
 * an integer value, and suit lists are read as ordered highest first. Rest clears the per-deal
 * state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class AIAgent
{
	/// <summary>
	/// Per-suit point totals filled by CalculateHCP through CalPerType; overallHCP is their sum.
	/// All five are zero until CalculateHCP runs.
	/// </summary>
	protected int hHCP;
	protected int dHCP;
	protected int sHCP;
	protected int cHCP;
	protected int overallHCP;
	/// <summary>
	/// These hold references to the caller's lists, not copies, so cards the caller removes later
	/// are seen here too. They are null before CalculateHCP and after Rest.
	/// </summary>
	protected List<string> hand;
	protected List<string> hearts;
	protected List<string> diamonds;
	protected List<string> clubs;
	protected List<string> spades;
	
	// what other agents this agent can see
	protected IParticipant me, partner, defenderRight, defenderLeft;

	/// <summary>
	/// Every card thrown so far, shared by all agents because it is static. Nothing here assigns
	/// it, yet IsHighestCardOfSuit, NumOfCardsThrownOfSuit and the pull checks read it, so it must
	/// be set before they run.
	/// </summary>
	public static List<string> thrownSoFar;

	/// <summary>
	/// Set true by PickTarneeb and false again by Rest.
	/// </summary>
	bool isDeclarer;
	/// <summary>
	/// Chosen by CalculateHCP. It keeps its earlier value when no suit has two or fewer cards.
	/// </summary>
	CardSigns suitToGetRidOf;
	
	/// <summary>
	/// Subclasses supply the card choice for each position in a trick and the bid. The helpers
	/// below give them the facts to decide with.
	/// </summary>
	public abstract string PickCard(List<string> hand,
									CardSigns currentPlayingSign,
									int numberOfThrownCards);
	//returns the card to be thrown
	public abstract string FirstToThrow(CardSigns currentPlayingSign,
									    int numberOfThrownCards);
	public abstract string SecondToThrow(CardSigns currentPlayingSign,
										 int numberOfThrownCards);
	public abstract string ThirdToThrow(CardSigns currentPlayingSign,
										int numberOfThrownCards);
	public abstract string FourthToThrow(CardSigns currentPlayingSign,
										 int numberOfThrownCards);
	public abstract int MakeBid(int highestBid, bool canPass);
	
	public AIAgent()
	{
		this.isDeclarer = false;
	}

    //called when the player is seated in the game and others players are known
	public void SetPlayers(IParticipant me, IParticipant partner,
					IParticipant right, IParticipant left)
	{
		// Each seat is filled only while it is still null. The first non-null player given for a
		// seat stays for the agent's life, and passing null leaves that seat open for a later
		// call.
		if(this.me == null)
		{
			this.me = me;
		}
		if(this.partner == null)
		{
			this.partner = partner;
		}
		if(this.defenderRight == null)
		{
			this.defenderRight = right;
		}
		if(this.defenderLeft == null)
		{
			this.defenderLeft = left;
		}
	}

	/*
	 * This function calculates the points in each suit along with the entire hand
	 * and the suit in which the fewest cards are present in to throw the other 
	 * cards in it.
	 */
	public void CalculateHCP(List<string> hand, List<string> hearts,
				List<string> spades, List<string> diamonds, List<string> clubs)
	{
		// Scores are reset first so a new deal does not add to the last one.
		hHCP = 0; dHCP = 0; sHCP = 0; cHCP = 0; overallHCP = 0;
		this.hand = hand;
		this.hearts = hearts;
		this.diamonds = diamonds;
		this.spades = spades;
		this.clubs = clubs;

		//calculate the suit with the lowest number of cards in hand
		if(hearts.Count <= 2)
		{
			suitToGetRidOf = CardSigns.Hearts;
		}
		else if(diamonds.Count <= 2)
		{
			suitToGetRidOf = CardSigns.Diamonds;
		}
		else if(clubs.Count <= 2)
		{
			suitToGetRidOf = CardSigns.Clubs;
		}
		else if(spades.Count <= 2)
		{
			suitToGetRidOf = CardSigns.Spades;
		}

		// Two passes pick the suit. The first takes the first suit with two or fewer cards, in the
		// order hearts, diamonds, clubs, spades. The second overrides it with the first suit
		// holding one card or none. Example: hearts 2, spades 1 gives Hearts after the first pass
		// and Spades after the second.
		if(hearts.Count <= 1)
		{
			suitToGetRidOf = CardSigns.Hearts;
		}
		else if(diamonds.Count <= 1)
		{
			suitToGetRidOf = CardSigns.Diamonds;
		}
		else if(clubs.Count <= 1)
		{
			suitToGetRidOf = CardSigns.Clubs;
		}
		else if(spades.Count <= 1)
		{
			suitToGetRidOf = CardSigns.Spades;
		}

		// The diamonds list passed by the caller is scored as diamonds even though the parameter
		// order is hearts, spades, diamonds, clubs. Each call is independent, so their order does
		// not matter.
		hHCP = CalPerType(hearts);
		dHCP = CalPerType(diamonds);
		sHCP = CalPerType(spades);
		cHCP = CalPerType(clubs);
		overallHCP = hHCP + dHCP + sHCP + cHCP;
	}

	/// <summary>
	/// Scores one suit list. It walks from the front while values are above 10 and adds 4, 3, 2 or
	/// 1 for values 14, 13, 12 and 11. It stops at the first value of 10 or less, so the list must
	/// be ordered highest first. It then adds one point for each card beyond four. Example: [14,
	/// 12, 9, 5, 3] gives 4 + 2 = 6, plus 1 for the fifth card, for 7. An empty list scores 0.
	/// </summary>
	private int CalPerType(List<string> typeHand)
	{		
		if(typeHand.Count == 0)
		{
			return 0;
		}

		int i = 0;
		int val = 0;
		while(i < typeHand.Count)
		{
			// Everything after the first character is the value, so two-digit values parse whole.
			int j = int.Parse(typeHand[i].Substring(1, typeHand[i].Length - 1));
			if(j > 10)
			{
				switch(j)
				{
				
				case 14: val = val+4;
					break;
				case 13: val = val+3;
					break;
				case 12: val = val+2;
					break;
				case 11: val = val+1;
					break;
					
				}

				i++;

			}

			else
			{
				// Because the list is ordered highest first, once one card is 10 or lower every
				// card after it is too.
				break;
			}
		}

		// This length bonus is added whether or not any card above 10 was found.
		if (typeHand.Count > 4) {
			val+=(typeHand.Count-4);
		}

			
		return val;
	}
	
	
	/// <summary>
	/// Marks this agent as declarer and returns the suit with the highest point total.
	/// </summary>
	public CardSigns PickTarneeb()
	{
		isDeclarer = true;
		
		
		// Ties go to the earlier check, in the order hearts, diamonds, spades, clubs. Example:
		// hearts 5 and spades 5 with the others lower gives Hearts. One of the four checks always
		// holds, because the largest total is at least as big as the rest.
		if(hHCP >= dHCP && hHCP >= sHCP && hHCP >= cHCP)
			return CardSigns.Hearts;
		
		if(dHCP >= hHCP && dHCP >= sHCP && dHCP >= cHCP)
			return CardSigns.Diamonds;
		
		if(sHCP >= hHCP && sHCP >= dHCP && sHCP >= cHCP)
			return CardSigns.Spades;
		
		if(cHCP >= hHCP && cHCP >= dHCP && cHCP >= sHCP)
			return CardSigns.Clubs;
		
		return CardSigns.NoSign;
	}
	
	//checks for pulling for AI
	public bool CheckPullTarneeb()
	{
		// A NoSign previous sign is handled here as the opening pull. It asks for at least four
		// tarneebs and the highest tarneeb still unplayed.
		if(GameMind.previousPlayingSign == CardSigns.NoSign) //if this is first - pulling
		{
			if(NumOfTatneebs(me) < 4) //Calling Four
			{
				return false;
			}
			if(!(IsHighestCardOfSuit(GameMind.currentTarneebSign, me))) //Calling a High Four
			{
				return false;
			}
		}
		
		// Each suit is counted as 13 cards. When thrown tarneebs plus this agent's tarneebs reach
		// 13, no other player holds one, so no pull is made.
		if(NumOfCardsThrownOfSuit(GameMind.currentTarneebSign) + NumOfTatneebs(me) == 13)
		{
			return false; // play safely with his remaining cards
		}
		
		// If the last suit played was the tarneeb and neither defender's last card was a tarneeb,
		// pulling again is declined.
		if(GameMind.previousPlayingSign == GameMind.currentTarneebSign &&
		   defenderLeft.PreviousThrownCardSign != GameMind.currentTarneebSign &&
		   defenderRight.PreviousThrownCardSign != GameMind.currentTarneebSign)
		{
			return false; // pull not required
		}
		
		// Every check before this one can only refuse. The pull is made only when this agent holds
		// the highest tarneeb not yet thrown.
		if(!(IsHighestCardOfSuit(GameMind.currentTarneebSign,me)))
		{
			return false; // if the pull is called, check if the AI agent can get it
		}
		return true;
	}
	
	//checks for helpful pull for partner
	public bool CheckPullTarneebPartner()
	{
		// Same test applied to the partner's hand: at least four tarneebs, including the highest
		// one still out.
		if(NumOfTatneebs(partner) < 4)
		{
			return false;
		}
		
		if(!(IsHighestCardOfSuit(GameMind.currentTarneebSign,partner)))
		{
			return false; // if the pull is called, check if the AI agent can get it
		}
		
		return true;
	}
	
	/// <summary>
	/// Scans the chosen suit from the end of the list toward the front and returns the first card
	/// above winningNumber. With lists ordered highest first, that is the cheapest card that still
	/// beats it. Example: hearts [h13, h10, h6] with winningNumber 8 returns h10. Returns an empty
	/// string if no card beats it or the sign is NoSign.
	/// </summary>
	public string GetHigherOfSuit(CardSigns sign,int winningNumber)
	{
		switch(sign)
		{
			case CardSigns.Hearts:
			{
				// Starting at the last index means the lowest card is tried first.
				for(int i = hearts.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(hearts[i].Substring(1, hearts[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return hearts[i];
					}
				}
			}
				break;
			
			case CardSigns.Diamonds:
			{
				for(int i = diamonds.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(diamonds[i].Substring(1, diamonds[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return diamonds[i];
					}
				}
			}
				break;
			
			case CardSigns.Clubs:
			{
				for(int i = clubs.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(clubs[i].Substring(1, clubs[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return clubs[i];
					}
				}
			}
				break;
			
			case CardSigns.Spades:
			{
				for(int i = spades.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(spades[i].Substring(1, spades[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return spades[i];
					}
				}
			}
				break;
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns the first card of the suit, which is the highest under the highest-first ordering.
	/// Gives an empty string for an empty suit or NoSign.
	/// </summary>
	public string GetHighestOfSuit(CardSigns sign)
	{
		
		switch(sign)
		{
			case CardSigns.Hearts:
			{
				if(hearts.Count > 0) // if player has some hearts
				{
					return hearts[0];
				}
				
			}
				break;
			case CardSigns.Diamonds:
			{
				if(diamonds.Count > 0) // if player has some diamonds
				{
					return diamonds[0];
				}

			}
				break;
			
			
			case CardSigns.Clubs:
			{
				if(clubs.Count > 0) // if player has some clubs
				{
					return clubs[0];
				}

			}
				break;
			
			case CardSigns.Spades:
			{
				if(spades.Count > 0) // if player has some spades
				{
					return spades[0];
				}

			}
				break;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Returns the last card of the suit, the lowest under the same ordering. Gives an empty string
	/// for an empty suit or NoSign.
	/// </summary>
	public string GetLowestOfSuit(CardSigns sign)
	{
		switch(sign)
		{
			case CardSigns.Hearts:
			{
				if(hearts.Count > 0) // if player has some hearts
				{
					return hearts[hearts.Count - 1];
				}
				
			}
				break;
			
			case CardSigns.Diamonds:
			{
				if(diamonds.Count > 0) // if player has some diamonds
				{
					return diamonds[diamonds.Count - 1];
				}

			}
				break;
			
			
			case CardSigns.Clubs:
			{
				if(clubs.Count > 0) // if player has some clubs
				{
					return clubs[clubs.Count - 1];
				}

			}
				break;
			
			case CardSigns.Spades:
			{
				if(spades.Count > 0) // if player has some spades
				{
					return spades[spades.Count - 1];
				}

			}
				break;
			
			
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Gives the second card of the tarneeb suit only when sign is the current tarneeb and this
	/// agent holds more than four of it. Any other case returns an empty string.
	/// </summary>
	public string GetSecondHighestOfPlayerTarneeb(CardSigns sign)
	{
		if(sign == GameMind.currentTarneebSign)
		{
			switch(sign)
			{
				case CardSigns.Hearts:
				{
					if(hearts.Count > 4)
					{
						return hearts[1];
					}
				}
					break;
				
				case CardSigns.Diamonds:
				{
					if(diamonds.Count > 4)
					{
						return diamonds[1];
					}
				}
					break;
				
				case CardSigns.Clubs:
				{
					if(clubs.Count > 4)
					{
						return clubs[1];
					}
				}
					break;
				
				case CardSigns.Spades:
				{
					if(spades.Count > 4)
					{
						return spades[1];
					}
				}
					break;
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Gathers the only card of each suit that holds exactly one card, then returns the highest of
	/// them. Example: hearts [h9] and clubs [c12] with no other single-card suits returns c12.
	/// Returns an empty string when no suit has exactly one card.
	/// </summary>
	public string GetLastCardOfSuit()
	{
		List<string> suitCandidates = new List<string>();
		if(hearts.Count == 1)
		{
			suitCandidates.Add(hearts[0]);
		}
		if(diamonds.Count == 1)
		{
			suitCandidates.Add(diamonds[0]);
		}
		if(spades.Count == 1)
		{
			suitCandidates.Add(spades[0]);
		}
		if(clubs.Count == 1)
		{
			suitCandidates.Add(clubs[0]);
		}
		
		if(suitCandidates.Count > 0)
		{	
			//sorting descending
			suitCandidates.Sort((string a, string b)=>{
				// Negating CompareTo turns the ascending comparison into a descending sort, so
				// index 0 holds the highest value.
				return (-1 * GetCardValue(a).CompareTo(GetCardValue(b)));
			});
			
			return suitCandidates[0];
		}
				
		return string.Empty;
	}
	
	//gives the lowest card
	public string GetLowestCardPossible()
	{
		// If this agent holds fewer tarneebs than cards, some non-tarneeb card exists. It gives up
		// the lowest card of its shortest non-tarneeb suit.
		if(NumOfTatneebs(me) < hand.Count) // if player hasn't 13 Tatneebs
		{
			return GetLowestOfSuit(SuitWithLowestCountExcludingTarneeb());
		}
		else // if player has 13 Tatneebs
		{
			// Every card held is a tarneeb here, so the highest tarneeb is returned.
			return GetHighestOfSuit(GameMind.currentTarneebSign);
		}
	}
	
	/// <summary>
	/// Ranks the participant's non-empty suits by their top card value, highest first. It returns
	/// the first suit, other than the tarneeb, in which that top card is the highest still
	/// unthrown. Returns NoSign if there is none. List.Sort is not stable, so suits tied on top
	/// value may be tried in either order.
	/// </summary>
	public CardSigns GetSuitWithCardToWinSet(IParticipant CheckedParticipant)
	{
		Dictionary<CardSigns,int> suitsAndFirstCardValue = new Dictionary<CardSigns, int>();
		if(CheckedParticipant.Hearts.Count>0) 
		{
			suitsAndFirstCardValue.Add(CardSigns.Hearts,GetCardValue(CheckedParticipant.Hearts[0]));
		}
		
		if(CheckedParticipant.Diamonds.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Diamonds,GetCardValue(CheckedParticipant.Diamonds[0]));
		}
		
		if(CheckedParticipant.Clubs.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Clubs,GetCardValue(CheckedParticipant.Clubs[0]));
		}
		
		if(CheckedParticipant.Spades.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Spades,GetCardValue(CheckedParticipant.Spades[0]));
		}
		
		// The dictionary is copied into a list because a dictionary cannot be sorted in place.
		List<KeyValuePair<CardSigns,int>> SortedList = new List<KeyValuePair<CardSigns, int>>(suitsAndFirstCardValue);
		
		SortedList.Sort(delegate(KeyValuePair<CardSigns,int> firstPair,KeyValuePair<CardSigns,int> nextPair)
		{
			return -1 * firstPair.Value.CompareTo(nextPair.Value);
		});
		
		// A suit that fails the check is skipped and the next-highest suit is tried.
		foreach (KeyValuePair<CardSigns,int> pair in SortedList)
		{
			switch (pair.Key)
			{
				case CardSigns.Hearts:
					{
						if(IsHighestCardOfSuit(CardSigns.Hearts,CheckedParticipant) && GameMind.currentTarneebSign != CardSigns.Hearts)
						{
							Debug.Log("Sign with highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+"hand is :" + pair.Key);
							Debug.Log("Highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+" is :" + pair.Value);
							return CardSigns.Hearts;
						}
						break;
					}
				case CardSigns.Diamonds:
					{
						if(IsHighestCardOfSuit(CardSigns.Diamonds,CheckedParticipant) && GameMind.currentTarneebSign != CardSigns.Diamonds)
						{
							Debug.Log("Sign with highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+"hand is :" + pair.Key);
							Debug.Log("Highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+" is :" + pair.Value);
							return CardSigns.Diamonds;
						}
						break;
					}
				case CardSigns.Spades:
					{
						if(IsHighestCardOfSuit(CardSigns.Spades,CheckedParticipant) && GameMind.currentTarneebSign != CardSigns.Spades)
						{
							Debug.Log("Sign with highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+"hand is :" + pair.Key);
							Debug.Log("Highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+" is :" + pair.Value);
							return CardSigns.Spades;
						}
						break;
					}
				case CardSigns.Clubs:
					{
						if(IsHighestCardOfSuit(CardSigns.Clubs,CheckedParticipant) && GameMind.currentTarneebSign != CardSigns.Clubs)
						{
							Debug.Log("Sign with highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+"hand is :" + pair.Key);
							Debug.Log("Highest card value in Enemy Number "+CheckedParticipant.PlayerNumber+" is :" + pair.Value);
							return CardSigns.Clubs;
						}
						break;
					}
			}
		}
		
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// Among the non-tarneeb suits that hold at least one card, returns the one with the fewest
	/// cards. The `|| Count &lt;= 0` tests let an empty suit drop out of the comparison. Ties go to
	/// the suit checked first in each branch. Example: tarneeb hearts, diamonds 0, spades 3, clubs
	/// 2. Diamonds is skipped, spades loses to clubs, and Clubs is returned. Returns NoSign if
	/// every non-tarneeb suit is empty or the tarneeb is NoSign.
	/// </summary>
	public CardSigns SuitWithLowestCountExcludingTarneeb()
	{
		switch(GameMind.currentTarneebSign)
		{
			case CardSigns.Hearts:
			{
				if(diamonds.Count > 0)
				{
					if(diamonds.Count <= spades.Count || spades.Count <= 0)
					{
						if(diamonds.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Diamonds;
						}
					}	
				}
				
				if(spades.Count > 0)
				{
					if(spades.Count <= diamonds.Count || diamonds.Count <= 0)
					{
						if(spades.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Spades;
						}
					}
				}
				
				if(clubs.Count > 0)
				{
					if(clubs.Count <= diamonds.Count || diamonds.Count <= 0)
					{
						if(clubs.Count <= spades.Count || spades.Count <= 0)
						{
							return CardSigns.Clubs;
						}
					}
				}
				
				return CardSigns.NoSign;
			}
			
			case CardSigns.Diamonds:
			{
				if(hearts.Count > 0)
				{
					if(hearts.Count <= spades.Count || spades.Count <= 0)
					{
						if(hearts.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Hearts;
						}
					}	
				}
				
				if(spades.Count > 0)
				{
					if(spades.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(spades.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Spades;
						}
					}
				}
				
				if(clubs.Count > 0)
				{
					if(clubs.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(clubs.Count <= spades.Count || spades.Count <= 0)
						{
							return CardSigns.Clubs;
						}
					}
				}
				
				return CardSigns.NoSign;
			}
			
			case CardSigns.Spades:
			{
				if(hearts.Count > 0)
				{
					if(hearts.Count <= diamonds.Count || diamonds.Count <= 0)
					{
						if(hearts.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Hearts;
						}
					}	
				}
				
				if(diamonds.Count > 0)
				{
					if(diamonds.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(diamonds.Count <= clubs.Count || clubs.Count <= 0)
						{
							return CardSigns.Diamonds;
						}
					}
				}
				
				if(clubs.Count > 0)
				{
					if(clubs.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(clubs.Count <= diamonds.Count || diamonds.Count <= 0)
						{
							return CardSigns.Clubs;
						}
					}
				}
				
				return CardSigns.NoSign;
			}
			
			case CardSigns.Clubs:
			{
				if(hearts.Count > 0)
				{
					if(hearts.Count <= diamonds.Count || diamonds.Count <= 0)
					{
						if(hearts.Count <= spades.Count || spades.Count <= 0)
						{
							return CardSigns.Hearts;
						}
					}	
				}
				
				if(diamonds.Count > 0)
				{
					if(diamonds.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(diamonds.Count <= spades.Count || spades.Count <= 0)
						{
							return CardSigns.Diamonds;
						}
					}
				}
				
				if(spades.Count > 0)
				{
					if(spades.Count <= hearts.Count || hearts.Count <= 0)
					{
						if(spades.Count <= diamonds.Count || diamonds.Count <= 0)
						{
							return CardSigns.Spades;
						}
					}
				}
				
				return CardSigns.NoSign;
			}
		}
		
		return CardSigns.NoSign;
	}	
	
	/// <summary>
	/// Returns the participant's longest suit, the tarneeb included. Empty suits are counted as
	/// zero. Because List.Sort is not stable, which of two equally long suits wins is not fixed.
	/// </summary>
	public CardSigns SuitWithHighestCount(IParticipant CheckedParticipant)
	{
		Dictionary<CardSigns,int> suitsAndFirstCardValue = new Dictionary<CardSigns, int>();
		
		suitsAndFirstCardValue.Add(CardSigns.Hearts,CheckedParticipant.Hearts.Count);
		
		suitsAndFirstCardValue.Add(CardSigns.Diamonds,CheckedParticipant.Diamonds.Count);
		
		suitsAndFirstCardValue.Add(CardSigns.Clubs,CheckedParticipant.Clubs.Count);
		
		suitsAndFirstCardValue.Add(CardSigns.Spades,CheckedParticipant.Spades.Count);
			
		List<KeyValuePair<CardSigns,int>> SortedList = new List<KeyValuePair<CardSigns, int>>(suitsAndFirstCardValue);

		SortedList.Sort(delegate(KeyValuePair<CardSigns,int> firstPair,KeyValuePair<CardSigns,int> nextPair)
		{
			return -1 * firstPair.Value.CompareTo(nextPair.Value);
		});	
		
		return SortedList[0].Key;
	}
	
	/// <summary>
	/// If the partner's last card was not of the last playing sign, that card's suit is returned.
	/// Otherwise NoSign is returned.
	/// </summary>
	public CardSigns SuitPartnerNeeds()
	{
		if(partner.PreviousThrownCardSign != GameMind.previousPlayingSign)
		{
			return partner.PreviousThrownCardSign;
		}
		
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// Returns the first non-tarneeb suit, checked in the order hearts, diamonds, spades, clubs, in
	/// which this agent holds the highest unthrown card and at least two cards. Returns NoSign if
	/// none qualifies.
	/// </summary>
	public CardSigns SuitINeed()
	{
		if(IsHighestCardOfSuit(CardSigns.Hearts,me) && hearts.Count >= 2 &&
		   GameMind.currentTarneebSign != CardSigns.Hearts)
		{
			return CardSigns.Hearts;
		}
		if(IsHighestCardOfSuit(CardSigns.Diamonds,me) && diamonds.Count >= 2 &&
		   GameMind.currentTarneebSign != CardSigns.Diamonds)
		{
			return CardSigns.Diamonds;
		}
		if(IsHighestCardOfSuit(CardSigns.Spades,me) && spades.Count >= 2 &&
		   GameMind.currentTarneebSign != CardSigns.Spades)
		{
			return CardSigns.Spades;
		}
		if(IsHighestCardOfSuit(CardSigns.Clubs,me) && clubs.Count >= 2 &&
		   GameMind.currentTarneebSign != CardSigns.Clubs)
		{
			return CardSigns.Clubs;
		}
		
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// For a participant who holds at least one tarneeb, looks at the suits that participant has
	/// none of. It returns the one that is also this agent's longest non-empty suit. Example: the
	/// participant has no clubs, and this agent holds five clubs with no longer suit, so Clubs is
	/// returned. A participant with no tarneeb gives NoSign.
	/// </summary>
	public CardSigns SuitOutOff(IParticipant participantToCheck)
	{
		List<CardSigns> suitsWithoutCards = new List<CardSigns> ();
		CardSigns longestSuit = CardSigns.NoSign;
		// If the participant cannot trump, the rest is skipped.
		if (!(HasTarneeb (participantToCheck))) {
			return longestSuit;
		}
		
		if (participantToCheck.Hearts.Count == 0) {
			suitsWithoutCards.Add(CardSigns.Hearts);
		}
		
		if (participantToCheck.Diamonds.Count == 0) {
			suitsWithoutCards.Add(CardSigns.Diamonds);
		}
		
		if (participantToCheck.Clubs.Count == 0) {
			suitsWithoutCards.Add(CardSigns.Clubs);
		}
		
		if (participantToCheck.Spades.Count == 0) {
			suitsWithoutCards.Add(CardSigns.Spades);
		}
		
		// Length is compared against all four of this agent's suits, the tarneeb included. When
		// several suits qualify, the last one in the loop overwrites the others.
		foreach (CardSigns currSuit in suitsWithoutCards) {
			switch(currSuit)
			{
				case CardSigns.Hearts:
				{
					if(hearts.Count > 0 && hearts.Count >= diamonds.Count &&
					   hearts.Count >= spades.Count && hearts.Count >= clubs.Count)
					{
						longestSuit = CardSigns.Hearts;
					}
					break;
				}
				case CardSigns.Diamonds:
				{
					if(diamonds.Count > 0 && diamonds.Count >= hearts.Count &&
					   diamonds.Count >= spades.Count && diamonds.Count >= clubs.Count)
					{
						longestSuit = CardSigns.Diamonds;
					}
					break;
				}
				case CardSigns.Clubs:
				{
					if(clubs.Count > 0 && clubs.Count >= hearts.Count &&
					   clubs.Count >= spades.Count && clubs.Count >= diamonds.Count)
					{
						longestSuit = CardSigns.Clubs;
					}
					break;
				}
				case CardSigns.Spades:
				{
					if(spades.Count > 0 && spades.Count >= hearts.Count &&
					   spades.Count >= diamonds.Count && spades.Count >= clubs.Count)
					{
						longestSuit = CardSigns.Spades;
					}
					break;
				}
			}
		}
		return longestSuit;
	}
	
	
	/// <summary>
	/// Tries the four suits in random order and returns the first where both this agent and the
	/// partner hold cards and the partner holds more cards than CountEnemyWinningSets reports.
	/// Returns NoSign if no suit passes.
	/// </summary>
	public CardSigns GetSuitPartnerDominatesWith()
	{
		int enemyWinningSets;
  		List<CardSigns> SuitsExcludingTarneeb = new List<CardSigns>();
		SuitsExcludingTarneeb.Add(CardSigns.Hearts);
		SuitsExcludingTarneeb.Add(CardSigns.Diamonds);
		SuitsExcludingTarneeb.Add(CardSigns.Clubs);
		SuitsExcludingTarneeb.Add(CardSigns.Spades);

		//Randomize the order of looking in the suits
		
		List<int> numbers = new List<int>();

		// Each position i is swapped with a random position from 0 to 3, because Random.Range with
		// int arguments excludes the maximum. Later swaps can move earlier entries again.
		for(int i=0;i< SuitsExcludingTarneeb.Count;i++)
		{
			
			int number = UnityEngine.Random.Range(0,SuitsExcludingTarneeb.Count);

			// A draw is redrawn only when it is both already recorded and equal to i. Any other
			// repeat is accepted.
			while(numbers.Contains(number)&& number == i)
			{
				number = UnityEngine.Random.Range(0,SuitsExcludingTarneeb.Count);
			}

			numbers.Add(number);
			CardSigns temp = SuitsExcludingTarneeb[number];
			SuitsExcludingTarneeb[number] = SuitsExcludingTarneeb[i];
			SuitsExcludingTarneeb[i] = temp;
		}

		// A -1 from CountEnemyWinningSets means this agent or the partner has no card in that
		// suit, so the suit is skipped.
		foreach(CardSigns loohkingInSuit in SuitsExcludingTarneeb)
		{
			switch(loohkingInSuit)
			{
				case CardSigns.Hearts:

				{
					enemyWinningSets = CountEnemyWinningSets(CardSigns.Hearts);
					if(enemyWinningSets != -1 && partner.Hearts.Count > enemyWinningSets)
					{
						return CardSigns.Hearts;
					}
				}
					break;
				
				case CardSigns.Diamonds:
				{
					enemyWinningSets = CountEnemyWinningSets(CardSigns.Diamonds);
					if(enemyWinningSets != -1 && partner.Diamonds.Count > enemyWinningSets)
					{
						return CardSigns.Diamonds;
					}
				}
					break;
				
				case CardSigns.Clubs:
				{
					enemyWinningSets = CountEnemyWinningSets(CardSigns.Clubs);
					if(enemyWinningSets != -1 && partner.Clubs.Count > enemyWinningSets)
					{
						return CardSigns.Clubs;
					}
				}
					break;
				
				case CardSigns.Spades:
				{
					 enemyWinningSets = CountEnemyWinningSets(CardSigns.Spades);
					if(enemyWinningSets != -1 && partner.Spades.Count > enemyWinningSets)
					{
						return CardSigns.Spades;
					}
				}
					break;
			}
		}
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// Finds the suit with the highest top card in the participant's hand and returns it only if
	/// the participant holds more than four cards of it. Otherwise returns NoSign. The participant
	/// must hold at least one card, since SortedList[0] is read unconditionally.
	/// </summary>
	public CardSigns GetSuitWithHighestCardValue(IParticipant CheckedParticipant)
	{
		Dictionary<CardSigns,int> suitsAndFirstCardValue = new Dictionary<CardSigns, int>();
		if(CheckedParticipant.Hearts.Count>0) 
		{
			suitsAndFirstCardValue.Add(CardSigns.Hearts,GetCardValue(CheckedParticipant.Hearts[0]));
		}
		
		if(CheckedParticipant.Diamonds.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Diamonds,GetCardValue(CheckedParticipant.Diamonds[0]));
		}

		if(CheckedParticipant.Clubs.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Clubs,GetCardValue(CheckedParticipant.Clubs[0]));
		}
		
		if(CheckedParticipant.Spades.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Spades,GetCardValue(CheckedParticipant.Spades[0]));
		}
		
		List<KeyValuePair<CardSigns,int>> SortedList = new List<KeyValuePair<CardSigns, int>>(suitsAndFirstCardValue);
		
		SortedList.Sort(delegate(KeyValuePair<CardSigns,int> firstPair,KeyValuePair<CardSigns,int> nextPair)
		{
			return -1 * firstPair.Value.CompareTo(nextPair.Value);
		});
		
		// Only the single top-ranked suit is tested. A long suit with a lower top card is never
		// considered.
		if(NumOfCardOfSuit(SortedList[0].Key,CheckedParticipant) > 4)
		{
			return SortedList[0].Key;
		}
		
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// Scores each non-empty suit of the participant with CalPerType and returns the best one when
	/// it reaches 6 points. Example: [14, 13, 4] scores 4 + 3 = 7 and qualifies. Like the method
	/// above, it needs at least one non-empty suit.
	/// </summary>
	public CardSigns GetSuitWithHighestPoints(IParticipant CheckedParticipant)
	{
		Dictionary<CardSigns,int> suitsAndFirstCardValue = new Dictionary<CardSigns, int>();
		
		if(CheckedParticipant.Hearts.Count>0) 
		{
			suitsAndFirstCardValue.Add(CardSigns.Hearts,CalPerType(CheckedParticipant.Hearts));
		}
		
		if(CheckedParticipant.Diamonds.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Diamonds,CalPerType(CheckedParticipant.Diamonds));
		}
		
		if(CheckedParticipant.Clubs.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Clubs,CalPerType(CheckedParticipant.Clubs));
		}
		
		if(CheckedParticipant.Spades.Count>0)
		{
			suitsAndFirstCardValue.Add(CardSigns.Spades,CalPerType(CheckedParticipant.Spades));
		}
		
		List<KeyValuePair<CardSigns,int>> SortedList = new List<KeyValuePair<CardSigns, int>>(suitsAndFirstCardValue);
		
		SortedList.Sort(delegate(KeyValuePair<CardSigns,int> firstPair,KeyValuePair<CardSigns,int> nextPair)
		{
			return -1 * firstPair.Value.CompareTo(nextPair.Value);
		});
		
		// A top score below 6 returns NoSign even when that suit is the best one held.
		if(SortedList[0].Value >= 6)
		{
			return SortedList[0].Key;
		}
		
		return CardSigns.NoSign;
	}
	
	/// <summary>
	/// Returns who is winning the current trick given how many cards are already on the table. Only
	/// 1, 2 and 3 are handled; for any other value participants[0] stays null.
	/// </summary>
	public IParticipant SetWinnerSoFar(int numOfThrownCards)
	{

		IParticipant[] participants = new IParticipant[4];

		// With one card thrown, defenderLeft is returned without comparing anything.
		if(numOfThrownCards == 1)
		{
			return defenderLeft;
		}
		else if(numOfThrownCards == 2)
		{
			// The array is filled by stepping PlayerOnRight three times from the starting player.
			// It covers all four seats in that order, this agent's seat among them.
			participants[0] = partner;
			participants[1] = participants[0].PlayerOnRight;
			participants[2] = participants[1].PlayerOnRight;
			participants[3] = participants[2].PlayerOnRight;
		}
		else if(numOfThrownCards == 3)
		{
			participants[0] = defenderRight;
			participants[1] = participants[0].PlayerOnRight;
			participants[2] = participants[1].PlayerOnRight;
			participants[3] = participants[2].PlayerOnRight;
		}
		
		// The first player in the array sets the suit to follow. Later players beat them as
		// described in the two branches below.
		IParticipant winningParticipant = participants[0];
		
		// When the first card is a tarneeb, only a higher tarneeb can take over.
		if (winningParticipant.CurrentThrownCardSign == GameMind.currentTarneebSign) 
		{
			for(int i=1;i<participants.Length;i++)
			{	
				if(winningParticipant.CurrentThrownCardNumber < participants[i].CurrentThrownCardNumber &&
				   participants[i].CurrentThrownCardSign == GameMind.currentTarneebSign)
				{
					winningParticipant = participants[i];
				}
			}
		}
		else if (winningParticipant.CurrentThrownCardSign != GameMind.currentTarneebSign) 
		{
			// Following the current winner's suit with a higher value takes over. A tarneeb on a
			// non-tarneeb winner always takes over, and from then on only a higher tarneeb wins.
			// Example: h10 led with tarneeb spades, then s3 and h13. s3 takes over, and h13 no
			// longer matches the winning suit, so s3 wins.
			for(int i=1;i<participants.Length;i++)
			{	
				if(participants[i].CurrentThrownCardSign == winningParticipant.CurrentThrownCardSign)
				{
					if(winningParticipant.CurrentThrownCardNumber < participants[i].CurrentThrownCardNumber)
					{
						winningParticipant = participants[i];
					}
				}
				else if(participants[i].CurrentThrownCardSign == GameMind.currentTarneebSign)
				{
					// Cards that match neither the winning suit nor the tarneeb are ignored.
					winningParticipant = participants[i];
				}
			}
		}
		
		return winningParticipant;
	}
	
	/// <summary>
	/// Estimates how many of the defenders' cards in a suit beat both this agent's and the
	/// partner's top cards. It returns -1 when either of them has no card in that suit. Each suit
	/// case follows the same steps.
	/// </summary>
	public int CountEnemyWinningSets(CardSigns suitToCheck)
	{
		
		int myValue = 0;
		int partnerValue = 0;
		int enemyCount = 0;
		
		List<int> handAndPartnerCards = new List<int>();
		
		switch(suitToCheck)
		{
			case CardSigns.Hearts:
			{
				if(partner.Hearts.Count > 0 && hearts.Count > 0)
				{
					myValue = GetCardValue(hearts[0]);
					partnerValue  = GetCardValue(partner.Hearts[0]);

					// The list starts as defenderLeft's values sorted ascending, so its length
					// always equals the number of cards defenderLeft holds in that suit. If
					// defenderLeft holds none, the result is 0.
					for(int i=0;i<defenderLeft.Hearts.Count;i++)
					{
						handAndPartnerCards.Add (GetCardValue(defenderLeft.Hearts[i]));
					}
					
					handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
					
					// Each of defenderRight's cards that beats the smallest kept value replaces it
					// (RemoveAt(0)), and the list is sorted again. The list ends with the largest
					// values across both defenders, up to its fixed length. Example: left [5, 12]
					// and right [13, 3] give [12, 13].
					for(int i=0;i<defenderRight.Hearts.Count;i++)
					{
						int currCardval = GetCardValue(defenderRight.Hearts[i]);
						for(int j=0;j<handAndPartnerCards.Count;j++)
						{
							if(currCardval > handAndPartnerCards[j])
							{
								handAndPartnerCards.RemoveAt(0);
								handAndPartnerCards.Add(currCardval);
								handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
								break;
							}
						}
					}
					
					// With my top 11 and partner top 9, both 12 and 13 exceed them, so the count
					// is 2.
					foreach(int i in handAndPartnerCards)
					{
						if(i > myValue && i > partnerValue)
						{
							enemyCount ++;
						}
					}
				}
				else
				{
					// -1 tells callers the suit cannot be judged. It differs from 0, which means
					// no defender card wins.
					enemyCount = -1;
				}
			}
				break;
			
			case CardSigns.Diamonds:
			{
				if(partner.Diamonds.Count > 0 && diamonds.Count > 0)
				{
					myValue = GetCardValue(diamonds[0]);
					partnerValue  = GetCardValue(partner.Diamonds[0]);

					for(int i=0;i<defenderLeft.Diamonds.Count;i++)
					{
						handAndPartnerCards.Add (GetCardValue(defenderLeft.Diamonds[i]));
					}
					
					handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
					
					for(int i=0;i<defenderRight.Diamonds.Count;i++)
					{
						int currCardval = GetCardValue(defenderRight.Diamonds[i]);
						for(int j=0;j<handAndPartnerCards.Count;j++)
						{
							if(currCardval > handAndPartnerCards[j])
							{
								handAndPartnerCards.RemoveAt(0);
								handAndPartnerCards.Add(currCardval);
								handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
								break;
							}
						}
					}
					
					foreach(int i in handAndPartnerCards)
					{
						if(i > myValue && i > partnerValue)
						{
							enemyCount ++;
						}
					}
				}
				else
				{
					enemyCount = -1;
				}
			}
				break;
			
			case CardSigns.Clubs:
			{
				if(partner.Clubs.Count > 0 && clubs.Count > 0)
				{
					myValue = GetCardValue(clubs[0]);
					partnerValue  = GetCardValue(partner.Clubs[0]);

					for(int i=0;i<defenderLeft.Clubs.Count;i++)
					{
						handAndPartnerCards.Add (GetCardValue(defenderLeft.Clubs[i]));
					}
					
					handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
					
					for(int i=0;i<defenderRight.Clubs.Count;i++)
					{
						int currCardval = GetCardValue(defenderRight.Clubs[i]);
						for(int j=0;j<handAndPartnerCards.Count;j++)
						{
							if(currCardval > handAndPartnerCards[j])
							{
								handAndPartnerCards.RemoveAt(0);
								handAndPartnerCards.Add(currCardval);
								handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
								break;
							}
						}
					}
					
					foreach(int i in handAndPartnerCards)
					{
						if(i > myValue && i > partnerValue)
						{
							enemyCount ++;
						}
					}
				}
				else
				{
					enemyCount = -1;
				}
			}
				break;
			
			case CardSigns.Spades:
			{
				if(partner.Spades.Count > 0 && spades.Count > 0)
				{
					myValue = GetCardValue(spades[0]);
					partnerValue  = GetCardValue(partner.Spades[0]);

					for(int i=0;i<defenderLeft.Spades.Count;i++)
					{
						handAndPartnerCards.Add (GetCardValue(defenderLeft.Spades[i]));
					}
					
					handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
					
					for(int i=0;i<defenderRight.Spades.Count;i++)
					{
						int currCardval = GetCardValue(defenderRight.Spades[i]);
						for(int j=0;j<handAndPartnerCards.Count;j++)
						{
							if(currCardval > handAndPartnerCards[j])
							{
								handAndPartnerCards.RemoveAt(0);
								handAndPartnerCards.Add(currCardval);
								handAndPartnerCards.Sort((int a, int b) => a.CompareTo(b));
								break;
							}
						}
					}
					
					foreach(int i in handAndPartnerCards)
					{
						if(i > myValue && i > partnerValue)
						{
							enemyCount ++;
						}
					}
				}
				else
				{
					enemyCount = -1;
				}
			}
				break;
		}
		
		
		return enemyCount;
	}
	
	/* tatneeb-based counting functions */
	public int NumOfTatneebs(IParticipant participantToCheck)
	{
		// Counts the participant's cards of the current tarneeb suit. It is 0 while the tarneeb is
		// NoSign.
		return NumOfCardOfSuit(GameMind.currentTarneebSign, participantToCheck);
	}
	
	/// <summary>
	/// Returns the length of the participant's list for the suit, or 0 for NoSign.
	/// </summary>
	public int NumOfCardOfSuit(CardSigns sign, IParticipant participantToCheck)
	{
		switch(sign)
		{
			case CardSigns.Hearts:
			{
				return (participantToCheck.Hearts.Count);
			}
			case CardSigns.Diamonds:
			{
				return (participantToCheck.Diamonds.Count);
			}
			case CardSigns.Clubs:
			{
				return (participantToCheck.Clubs.Count);
			}
			case CardSigns.Spades:
			{
				return (participantToCheck.Spades.Count);
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Counts the entries of thrownSoFar whose first character is the suit's letter. NoSign matches
	/// no letter and gives 0.
	/// </summary>
	public int NumOfCardsThrownOfSuit(CardSigns sign)
	{
		int thrownCards = 0;
		foreach(string card in thrownSoFar)
		{
			if(sign == CardSigns.Hearts && card[0] == 'h')
			{
				thrownCards ++;
			}
			if(sign == CardSigns.Diamonds && card[0] == 'd')
			{
				thrownCards ++;
			}
			if(sign == CardSigns.Spades && card[0] == 's')
			{
				thrownCards ++;
			}
			if(sign == CardSigns.Clubs && card[0] == 'c')
			{
				thrownCards ++;
			}
		}
		return thrownCards;
	}
	
	/* card-based checking functions */
	public int GetCardValue(string card)
	{
		// Everything after the suit letter is parsed, so the string must be a letter followed by
		// an integer, or int.Parse throws.
		return int.Parse(card.Substring(1, card.Length - 1));
	}
	
	/// <summary>
	/// Returns true if any of the participant's cards in the suit is above winningNumber. Returns
	/// false for an empty suit or NoSign.
	/// </summary>
	public bool HasHigherOfSuit(IParticipant participantToCheck, CardSigns sign, int winningNumber)
	{
		switch(sign)
		{
			case CardSigns.Hearts:
			{
				for(int i = participantToCheck.Hearts.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(participantToCheck.Hearts[i].Substring(1, participantToCheck.Hearts[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return true;
					}
				}
			}
				break;
			
			case CardSigns.Diamonds:
			{
				for(int i = participantToCheck.Diamonds.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(participantToCheck.Diamonds[i].Substring(1, participantToCheck.Diamonds[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return true;
					}
				}
			}
				break;
			
			case CardSigns.Clubs:
			{
				for(int i = participantToCheck.Clubs.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(participantToCheck.Clubs[i].Substring(1, participantToCheck.Clubs[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return true;
					}
				}
			}
				break;
			
			case CardSigns.Spades:
			{
				for(int i = participantToCheck.Spades.Count - 1; i >= 0; i--)
				{
					int val = int.Parse(participantToCheck.Spades[i].Substring(1, participantToCheck.Spades[i].Length - 1));
					if(val > winningNumber) // if is higher than the winning number
					{
						return true;
					}
				}
			}
				break;
		}
		return false;
	}
	
	/// <summary>
	/// Takes the participant's first card in the suit as the top card. It counts the thrown cards
	/// of that suit with a higher value. The top card is judged highest when 14 minus that count
	/// equals its value. Example: top card 12 with 14 and 13 already thrown gives 14 - 2 = 12, so
	/// true. If 13 is still held by anyone, the count is 1 and the result is false. An empty suit
	/// returns false.
	/// </summary>
	public bool IsHighestCardOfSuit(CardSigns sign, IParticipant participantToCheck)
	{
		int cardVal = 0;
		char cardSuit = ' ';
		switch(sign) //get the highest number of the received sign cards
		{
			case CardSigns.Hearts:
			{
				if(participantToCheck.Hearts.Count > 0) // if participant has at least 1 heart
				{
					cardVal = int.Parse(participantToCheck.Hearts[0].Substring(1, participantToCheck.Hearts[0].Length - 1));
					cardSuit = 'h';
				}
				else // participant doesn't have any hearts
				{
					return false;
				}
			}
				break;
			
			case CardSigns.Diamonds:
			{
				if(participantToCheck.Diamonds.Count > 0) // if participant has at least 1 diamond
				{
					cardVal = int.Parse(participantToCheck.Diamonds[0].Substring(1, participantToCheck.Diamonds[0].Length - 1));
					cardSuit = 'd';
				}
				else // participant doesn't have any diamonds
				{
					return false;
				}
			}
				break;
			
			case CardSigns.Clubs:
			{
				if(participantToCheck.Clubs.Count > 0) // if participant has at least 1 club
				{
					cardVal = int.Parse(participantToCheck.Clubs[0].Substring(1, participantToCheck.Clubs[0].Length - 1));
					cardSuit = 'c';
				}
				else // participant doesn't have any clubs
				{
					return false;
				}
			}
				break;
			
			case CardSigns.Spades:
			{
				if(participantToCheck.Spades.Count > 0) // if participant has at least 1 spade
				{
					cardVal = int.Parse(participantToCheck.Spades[0].Substring(1, participantToCheck.Spades[0].Length - 1));
					cardSuit = 's';
				}
				else // participant doesn't have any spades
				{
					return false;
				}
			}
				break;
		}
		// here we check for the value of that number of thrown cards
		int thrownCardsHigher = 0;
		// Only thrown cards are counted. Higher cards still in another player's hand leave the
		// count short, so the equality fails.
		foreach(string card in thrownSoFar)
		{
			if(cardSuit == card[0]) // thrown suit are the same
			{
				int thrownCardVal = int.Parse(card.Substring(1, card.Length - 1));		
				if(thrownCardVal > cardVal) // greater the hand value
				{
					thrownCardsHigher ++;
				}
			}
		}
		// For NoSign, cardVal stays 0 and no thrown card matches the blank suit character, so 14 -
		// 0 never equals 0 and the result is false.
		if(14 - thrownCardsHigher == cardVal) // if the hand card is the highest
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// True when the participant holds at least one card of the current tarneeb suit. False when
	/// the tarneeb is NoSign.
	/// </summary>
	public bool HasTarneeb(IParticipant participantToCheck)
	{
		switch (GameMind.currentTarneebSign)
		{
			case CardSigns.Hearts:
			{
				if(participantToCheck.Hearts.Count >= 1)
				{
					return true;
				}
			}
				break;
			
			case CardSigns.Diamonds:
			{
				if(participantToCheck.Diamonds.Count >= 1)
				{
					return true;
				}
			}
				break;
			
			case CardSigns.Clubs:
			{
				if(participantToCheck.Clubs.Count >= 1)
				{
					return true;
				}
			}
				break;
			
			case CardSigns.Spades:
			{
				if(participantToCheck.Spades.Count >= 1)
				{
					return true;
				}
			}
				break;
		}
		return false;
	}
		
	/// <summary>
	/// Clears the per-deal state. Methods that read the suit lists must wait for the next
	/// CalculateHCP call, or they will hit null lists.
	/// </summary>
	public void Rest()
	{
		isDeclarer = false;
		// GameMind.previousPlayingSign is static and shared, so this resets it for every agent,
		// not just this one.
		GameMind.previousPlayingSign = CardSigns.NoSign;
		hand = null;
		hearts = null;
		diamonds = null;
		spades = null;
		clubs = null;
	}
}
