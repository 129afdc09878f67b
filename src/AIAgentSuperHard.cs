/*
 * Chooses the AI's bid and the card it plays in a four-seat trick-taking game whose trump suit is
 * GameMind.currentTarneebSign. PickCard routes on how many cards are already on the table to one
 * of four seat methods. Each seat method is an ordered chain of checks that returns the first card
 * found and otherwise falls back to GetLowestCardPossible. The base-class helpers return an empty
 * string when they have no card, which is why most steps test for string.Empty before returning.
 * The seat methods read the trick through SetWinnerSoFar and the me and partner participants, and
 * MakeBid turns the hand strength in overallHCP into a bid, with 0 as a pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIAgentSuperHard : AIAgent
{
    public AIAgentSuperHard()
    {
    
    }
    
    /// <summary>
    /// The count of cards already thrown picks the seat: 0 leads, 1 and 2 are the second and third
    /// seats, and every other value, 3 included, goes to FourthToThrow.
    /// </summary>
    public override string PickCard(List<string> hand, CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        if (numberOfThrownCards == 0)
        {

            return FirstToThrow(currentPlayingSign, numberOfThrownCards);
        }
        else if (numberOfThrownCards == 1)
        {
            
            return SecondToThrow(currentPlayingSign, numberOfThrownCards);

        }
        else if (numberOfThrownCards == 2)
        {
            
            return ThirdToThrow(currentPlayingSign, numberOfThrownCards);

        }
        else
        {            
            return FourthToThrow(currentPlayingSign, numberOfThrownCards);
        }
    }
    
    /// <summary>
    /// Leading a trick: the checks run in a fixed priority and the first one that yields a card
    /// wins, so reordering them changes play. Trump pulls come first, then leading into a suit the
    /// partner is out of, then sure winners, then shedding a last card of a suit, then feeding
    /// suits the partner is strong in, and finally the lowest card.
    /// </summary>
    public override string FirstToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        
        //------------------------
        if (CheckPullTarneeb())
        {
            Debug.Log("Check Pull Tarneeb and throw : " + GetHighestOfSuit(GameMind.currentTarneebSign));
            // GetHighestOfSuit is called again for the test and for the return value, so it must
            // give the same card for the same state; if it yields nothing the chain moves on to
            // the partner's pull check.
            if (GetHighestOfSuit(GameMind.currentTarneebSign) != string.Empty)
            {
                return GetHighestOfSuit(GameMind.currentTarneebSign);
            }
        }

        // Do partner have tarneeb
        //------------------------
        if (CheckPullTarneebPartner())
        {
            Debug.Log("Pull tarneeb according to partner and throw : " + GetLowestOfSuit(GameMind.currentTarneebSign));
            if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
            {
                return GetLowestOfSuit(GameMind.currentTarneebSign);
            }
        }

        // Highest tarneeb and a second tarneeb 
        //------------------------
        if (GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign) != string.Empty)
        {
            Debug.Log("Pull Highest tarneeb by throwning your second highest and throw : " + GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign));
            return GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign);
        }
        // Check if partner is out of suit
        //------------------------
        CardSigns outOfSuitEnemyPartnerSign = SuitOutOff(partner);

        // Leading this agent's lowest card in the suit SuitOutOff returns for the partner lets the
        // partner, as the log text says, win the trick with a trump while this agent keeps its
        // higher cards.
        if (outOfSuitEnemyPartnerSign != CardSigns.NoSign)
        {
            Debug.Log("Hand game to partner if he he's out of suit and has tarneeb and throw : " + GetLowestOfSuit(outOfSuitEnemyPartnerSign));
            if (GetLowestOfSuit(outOfSuitEnemyPartnerSign) != string.Empty)
            {
                return GetLowestOfSuit(outOfSuitEnemyPartnerSign);
            }
        }

        //------------------------
        CardSigns suitWithHighestValueCard = GetSuitWithCardToWinSet(me);
        // The partner's suit is looked at only in the else branch, so if this agent has such a
        // suit but GetHighestOfSuit comes back empty, the partner's suit is never tried and the
        // chain goes on to the last-card check.
        if (suitWithHighestValueCard != CardSigns.NoSign)
        {            
            Debug.Log("Check highest/winning card that is not tarneeb and throw : " + GetHighestOfSuit(suitWithHighestValueCard));
            if (GetHighestOfSuit(suitWithHighestValueCard) != string.Empty)
            {
                return GetHighestOfSuit(suitWithHighestValueCard);
            }
        }
        else
        {
            // For a suit where the partner holds the winning card, the lowest card is led so that
            // the partner's high card takes the trick.
            suitWithHighestValueCard = GetSuitWithCardToWinSet(partner);
            if (suitWithHighestValueCard != CardSigns.NoSign)
            {                
                Debug.Log("Check Partner's highest/winning card that is not tarneeb and throw : " + GetLowestOfSuit(suitWithHighestValueCard));
                if (GetLowestOfSuit(suitWithHighestValueCard) != string.Empty)
                {
                    return GetLowestOfSuit(suitWithHighestValueCard);
                }
            }
        }

        //------------------------
        string lastCardOfSuit = GetLastCardOfSuit();
        // GetLastCardOfSuit returns the card itself, with an empty string meaning there is none.
        if (lastCardOfSuit != string.Empty)
        {
            Debug.Log("Throw last card of suit : " + lastCardOfSuit);
            return lastCardOfSuit;
        }

        // Leading the lowest card of the suit GetSuitPartnerDominatesWith names passes the trick
        // to the partner at the least cost.
        CardSigns suitPartnerDominates = GetSuitPartnerDominatesWith();
        if (suitPartnerDominates != CardSigns.NoSign)
        {
            if (GetLowestOfSuit(suitPartnerDominates) != string.Empty)
            {
                Debug.Log("throw lowest card from suit my partner dominates : " + GetLowestOfSuit(suitPartnerDominates));
                return GetLowestOfSuit(suitPartnerDominates);
            }
        }

        //------------------------
        CardSigns partnerNeedsTower = SuitPartnerNeeds();
        if (partnerNeedsTower != CardSigns.NoSign)
        {
            string partnerHighSuitCard = GetLowestOfSuit(partnerNeedsTower);
            if (partnerHighSuitCard != string.Empty)
            {
                Debug.Log("Check if partner needs a high card and throw + : " + partnerHighSuitCard);

                return partnerHighSuitCard;
            }
        }
        
        //------------------------
        Debug.Log("throw Your Lowest " + GetLowestCardPossible());
        // Reached only when every check above produced no card.
        return GetLowestCardPossible();
    }

    /// <summary>
    /// Second seat, with only the leader's card on the table. On a trump lead the agent plays its
    /// highest trump if the top-card check passes, otherwise a trump above the leader's, otherwise
    /// its lowest trump. Without trumps it discards from the suit SuitINeed names.
    /// </summary>
    public override string SecondToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // SetWinnerSoFar supplies the participant to compare against; its CurrentThrownCardSign
        // and CurrentThrownCardNumber are what the later GetHigherOfSuit calls try to beat.
        IParticipant winnerSoFar = SetWinnerSoFar(numberOfThrownCards);
        if (currentPlayingSign == GameMind.currentTarneebSign)
        {
            if (NumOfTatneebs(me) > 0)
            {
                if (IsHighestCardOfSuit(currentPlayingSign, me))
                {
                     
                    return GetHighestOfSuit(currentPlayingSign);
                }
                else
                {
                    // Asks for a trump above the winner's rank, for example above 9; if none is
                    // found, the lowest trump is given up rather than a high trump that cannot
                    // win.
                    string higherTarneeb = GetHigherOfSuit(winnerSoFar.CurrentThrownCardSign, winnerSoFar.CurrentThrownCardNumber);
                    if (higherTarneeb != string.Empty)
                    {
                        return higherTarneeb;
                    }
                    else if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                    {
                        
                        return GetLowestOfSuit(GameMind.currentTarneebSign);
                    }
                }
            }
            else
            {
                // If SuitINeed names a suit but its lowest card is empty, control falls through to
                // the final GetLowestCardPossible.
                CardSigns SuitWithLeastPower = SuitINeed();
                if (SuitWithLeastPower != CardSigns.NoSign)
                {
                    if (GetLowestOfSuit(SuitWithLeastPower) != string.Empty)
                    { 
                        return GetLowestOfSuit(SuitWithLeastPower);
                    }
                }
                else
                {
                     return GetLowestCardPossible();
                }
            }

        }
        else
        {
            // Plain suit led and this agent can follow it.
            if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
            {
                if (IsHighestCardOfSuit(currentPlayingSign, me))
                {
                    if (GetHighestOfSuit(currentPlayingSign) != string.Empty)
                    {
                        return GetHighestOfSuit(currentPlayingSign);
                    }
                }
                else
                {
                    // Compared against the winner's rank in the led suit; with no higher card the
                    // agent plays the lowest card of the suit.
                    string higherThanFirst = GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                    if (higherThanFirst != string.Empty)
                    {

                        return higherThanFirst;
                    }
                    else if (GetLowestOfSuit(currentPlayingSign) != string.Empty)
                    {
                        return GetLowestOfSuit(currentPlayingSign);
                    }
                }
                
            }
            else
            {
                // Void in the led suit: if the partner holds the top card of the suit or one above
                // the current winner, the agent throws its lowest card and leaves the trick to the
                // partner.
                if (IsHighestCardOfSuit(currentPlayingSign, partner) || HasHigherOfSuit(partner, currentPlayingSign, winnerSoFar.CurrentThrownCardNumber))
                {
                    return GetLowestCardPossible();
                }
                else
                {
                    // Otherwise the agent trumps in, with its highest trump when the top-card
                    // check passes and else with its second-highest trump.
                    if (NumOfTatneebs(me) > 0)
                    {
                        if (IsHighestCardOfSuit(GameMind.currentTarneebSign, me))
                        {
                            if (GetHighestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                            { 
                                return GetHighestOfSuit(GameMind.currentTarneebSign);
                            }
                        }
                        else
                        {
                            if (GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign) != string.Empty)
                            { 
                                return GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign);
                            }
                        }
                    }
                    else
                    {
                        // With no trumps either, the discard is the lowest card of the suit with
                        // the most points, then of the suit with the highest card value.
                        CardSigns preferredSuit = GetSuitWithHighestPoints(me);
                        if (preferredSuit != CardSigns.NoSign)
                        {
                            if (GetLowestOfSuit(preferredSuit) != string.Empty)
                            {
                                return GetLowestOfSuit(preferredSuit);
                            }
                        }
                        else
                        {
                            preferredSuit = GetSuitWithHighestCardValue(me);
                            if (preferredSuit != CardSigns.NoSign)
                            {
                                if (GetLowestOfSuit(preferredSuit) != string.Empty)
                                {
                                   return GetLowestOfSuit(preferredSuit);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        // Common fallback for every branch that found no card.
        return GetLowestCardPossible();
    }


    /// <summary>
    /// Third seat: if the partner is winning the trick, the agent plays low, following suit when it
    /// can and otherwise discarding through SuitINeed. Against an opponent it tries to take the
    /// trick, but when a non-trump lead has already been trumped it follows suit low instead of
    /// spending a high card.
    /// </summary>
    public override string ThirdToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        IParticipant winnerSoFar = SetWinnerSoFar(numberOfThrownCards);
        // Partners are matched by PlayerNumber, not by object reference.
        if (winnerSoFar.PlayerNumber == partner.PlayerNumber)
        {
            if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
            {
                if (GetLowestOfSuit(currentPlayingSign) != string.Empty)
                { 
                    return GetLowestOfSuit(currentPlayingSign);
                }
            }
            else
            {
                CardSigns withLeastPower = SuitINeed();
                if (withLeastPower != CardSigns.NoSign)
                {
                    if (GetLowestOfSuit(withLeastPower) != string.Empty)
                    {
                        return GetLowestOfSuit(withLeastPower);
                    }
                }
                else
                {
                    return GetLowestCardPossible();
                }
            }
        }
        else
        {
            if (currentPlayingSign == GameMind.currentTarneebSign)
            {
                if (NumOfTatneebs(me) > 0)
                {

                    // The top-card check is joined with a non-empty highest trump, so if either
                    // fails the code falls through to beating the winner's rank or playing the
                    // lowest trump.
                    if (IsHighestCardOfSuit(currentPlayingSign, me) && GetHighestOfSuit(currentPlayingSign) != string.Empty)
                    {
                        return GetHighestOfSuit(currentPlayingSign);
                    }

                    string higherThanFirst = GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                    if (higherThanFirst != string.Empty)
                    {
                        return higherThanFirst;
                    }
                    else if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                    {
                        return GetLowestOfSuit(GameMind.currentTarneebSign);
                    }
                }
                else
                {
                    CardSigns withLeastPower = SuitINeed();
                    if (withLeastPower != CardSigns.NoSign)
                    {             
                        if (GetLowestOfSuit(withLeastPower) != string.Empty)
                        {
                            return GetLowestOfSuit(withLeastPower);
                        }
                    }
                    else
                    {
                        return GetLowestCardPossible();
                    }
                }
            }
            else
            {
                if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
                {
                    // Following suit cannot beat a trump on a plain lead, so only a non-trump
                    // winner is contested here.
                    if (winnerSoFar.CurrentThrownCardSign != GameMind.currentTarneebSign)
                    {
                        if (IsHighestCardOfSuit(currentPlayingSign, me) && GetHighestOfSuit(currentPlayingSign) != string.Empty)
                        {
                            return GetHighestOfSuit(currentPlayingSign);
                        }

                        string higherThanFirst = GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                        if (higherThanFirst != string.Empty)
                        {
                            
                            return higherThanFirst;
                        }
                        else
                        {
                            return GetLowestOfSuit(currentPlayingSign);
                        }
                    }
                    else
                    {
                        if (GetLowestOfSuit(currentPlayingSign) != string.Empty)
                        {
                         
                            return GetLowestOfSuit(currentPlayingSign);
                        }
                    }
                }
                else
                {
                    if (NumOfTatneebs(me) > 0)
                    {
                        // Void with trumps: over an opponent's trump the agent needs a higher
                        // trump, otherwise it discards; when the winner holds no trump, any trump
                        // takes the trick, so the else branch plays the lowest one.
                        if (winnerSoFar.CurrentThrownCardSign == GameMind.currentTarneebSign)
                        {
                            string higherTarneeb = GetHigherOfSuit(GameMind.currentTarneebSign, winnerSoFar.CurrentThrownCardNumber);
                            if (higherTarneeb != string.Empty)
                            {
                                return higherTarneeb;
                            }
                            else
                            {
                                CardSigns withLeastPower = SuitINeed();
                                if (withLeastPower != CardSigns.NoSign)
                                {
                                    if (GetLowestOfSuit(withLeastPower) != string.Empty)
                                    {
                                        return GetLowestOfSuit(withLeastPower);
                                    }
                                }
                                else
                                {
                                    return GetLowestCardPossible();
                                }
                            }
                        }
                        else
                        {
                            if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                            {
                                return GetLowestOfSuit(GameMind.currentTarneebSign);
                            }
                        }
                    }
                    else
                    {
                        // Holding neither the led suit nor trumps, the only play is a discard.
                        CardSigns withLeastPower = SuitINeed();
                        if (withLeastPower != CardSigns.NoSign && GetLowestOfSuit(withLeastPower) != string.Empty)
                        {
                            return GetLowestOfSuit(withLeastPower);
                        }
                    }
                }

            }
        }

        return GetLowestCardPossible();
    }

    /// <summary>
    /// Last seat, with the same decision tree as ThirdToThrow. Where ThirdToThrow plays the highest
    /// card after the top-card check, both following branches here return GetHigherOfSuit against
    /// the winner's rank instead, because nobody plays after this seat.
    /// </summary>
    public override string FourthToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        IParticipant winnerSoFar = SetWinnerSoFar(numberOfThrownCards);

        // If the partner already holds the trick, the agent plays the lowest card of the led suit,
        // or discards when it is void.
        if (winnerSoFar.PlayerNumber == partner.PlayerNumber)
        {
            if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
            {
                return GetLowestOfSuit(currentPlayingSign);
            }
            else
            {
                CardSigns withLeastPower = SuitINeed();
                if (withLeastPower != CardSigns.NoSign)
                {
                    if (GetLowestOfSuit(withLeastPower) != string.Empty)
                    { 
                        return GetLowestOfSuit(withLeastPower);
                    }
                }
                else
                {                    
                    return GetLowestCardPossible();
                }
            }
        }
        else
        {
            if (currentPlayingSign == GameMind.currentTarneebSign)
            {
                if (NumOfTatneebs(me) > 0)
                {
                    if (IsHighestCardOfSuit(currentPlayingSign, me) && GetHighestOfSuit(currentPlayingSign) != string.Empty)
                    {
                        return GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                    }

                    string higherThanFirst = GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                    if (higherThanFirst != string.Empty)
                    {
                        return higherThanFirst;
                    }
                    else if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                    {                           
                        return GetLowestOfSuit(GameMind.currentTarneebSign);
                    }
                }
                else
                {
                    CardSigns withLeastPower = SuitINeed();
                    if (withLeastPower != CardSigns.NoSign)
                    {
                        if (GetLowestOfSuit(withLeastPower) != string.Empty)
                        {
                            return GetLowestOfSuit(withLeastPower);
                        }
                    }
                    else
                    {                        
                        return GetLowestCardPossible();
                    }
                }
            }
            else
            {
                if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
                {
                    if (winnerSoFar.CurrentThrownCardSign != GameMind.currentTarneebSign)
                    {
                        if (IsHighestCardOfSuit(currentPlayingSign, me) && GetHighestOfSuit(currentPlayingSign) != string.Empty)
                        {
                            return GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                        }

                        string higherThanFirst = GetHigherOfSuit(currentPlayingSign, winnerSoFar.CurrentThrownCardNumber);
                        if (higherThanFirst != string.Empty)
                        {                                
                            return higherThanFirst;
                        }
                        else if (GetLowestOfSuit(currentPlayingSign) != string.Empty)
                        {                                
                            return GetLowestOfSuit(currentPlayingSign);
                        }
                    }
                    else
                    {
                        if (GetLowestOfSuit(currentPlayingSign) != string.Empty)
                        {                           
                            return GetLowestOfSuit(currentPlayingSign);
                        }
                    }
                }
                else
                {
                    
                    // Void with trumps: it overtrumps when the winner holds a trump, and otherwise
                    // the lowest trump takes the trick.
                    if (NumOfTatneebs(me) > 0)
                    {
                        if (winnerSoFar.CurrentThrownCardSign == GameMind.currentTarneebSign)
                        {
                            if (IsHighestCardOfSuit(currentPlayingSign, me) && GetHighestOfSuit(currentPlayingSign) != string.Empty)
                            {
                                return GetHighestOfSuit(currentPlayingSign);
                            }

                            string higherTarneeb = GetHigherOfSuit(GameMind.currentTarneebSign, winnerSoFar.CurrentThrownCardNumber);
                            if (higherTarneeb != string.Empty)
                            {
                                
                                return higherTarneeb;
                            }
                            else
                            {
                                CardSigns withLeastPower = SuitINeed();
                                if (withLeastPower != CardSigns.NoSign)
                                {
                                    if (GetLowestOfSuit(withLeastPower) != string.Empty)
                                    {
                                     
                                        return GetLowestOfSuit(withLeastPower);
                                    }
                                }
                                else
                                {                                    
                                    return GetLowestCardPossible();
                                }
                            }
                        }
                        else
                        {
                            if (GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
                            {
                               
                                return GetLowestOfSuit(GameMind.currentTarneebSign);
                            }
                        }
                    }
                    else
                    {
                        CardSigns withLeastPower = SuitINeed();
                        // The suit check and the empty-string check are joined, so if either fails
                        // the code reaches the final GetLowestCardPossible.
                        if (withLeastPower != CardSigns.NoSign && GetLowestOfSuit(withLeastPower) != string.Empty)
                        {                            
                            return GetLowestOfSuit(withLeastPower);
                        }
                    }
                }
            }
        }
        
        return GetLowestCardPossible();
    }

    /// <summary>
    /// Maps overallHCP to a bid band by band. Within a band the agent opens at the band's base bid
    /// when the current highest bid is lower. It raises by one only with a stronger hand, and only
    /// when the highest bid is not the partner's. Returns 0 to pass.
    /// </summary>
    public override int MakeBid(int highestBid, bool canPass)
    {
        // No bid once the partner has won the bidding.
        if (partner.IsBidWinner)
        {
            Debug.Log("My partner won bid");
            return 0;
        }
       
        // A strength of 37 or more bids 13 whatever highestBid is.
        if (overallHCP >= 37)
        {
            return 13;
        }
        else if (overallHCP >= 30 && overallHCP < 37)
        {
            // In this band the agent bids 11 only while the highest bid is below 11; at 11 or
            // above it passes.
            if (highestBid < 11 && partner.CurrentBid != highestBid)
            {
                return 11;
            }
        }
        else if (overallHCP >= 25 && overallHCP < 30)
        {
            // Example: HCP 28 against an opponent's highest bid of 10 bids 11, while HCP 26 in the
            // same spot returns 0. Any highestBid of 11 or more, or a 10 that is the partner's,
            // also returns 0.
            if (highestBid < 10)
            {
                return 10;
            }
            else if (highestBid < 11 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 27)
                {
                    return 11;
                }
                else if (overallHCP <= 27)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        else if (overallHCP >= 20 && overallHCP < 25)
        {
            // HCP 20 to 24 opens at 9 under a highest bid below 9; at an opponent's 9, HCP 23 or
            // 24 raises to 10.
            if (highestBid < 9)
            {
                return 9;
            }
            else if (highestBid < 10 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 22)
                {
                    return 10;
                }
                else if (overallHCP <= 22)
                {
                    
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        else if (overallHCP >= 15 && overallHCP < 20)
        {
            // HCP 15 to 19 opens at 8 under a highest bid below 8; at an opponent's 8, HCP 18 or
            // 19 raises to 9.
            if (highestBid < 8)
            {                
                return 8;
            }
            else if (highestBid < 9 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 17)
                {
                    return 9;
                }
                else if (overallHCP <= 17)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        else if (overallHCP >= 12 && overallHCP < 17)
        {
            if (highestBid < 8)
            {
                return 8;
            }
            else if (overallHCP > 15 && partner.CurrentBid != highestBid)
            {
                return 9;
            }
            return 0;
        }
        else if (canPass && overallHCP < 12)
        {
            // Under 12 with passing allowed: bid 7 under a highest bid below 7, or 8 when the
            // highest bid is an opponent's 7 and HCP is 10 or 11.
            if (highestBid < 7)
            {
                return 7;
            }
            else if (highestBid < 8 && overallHCP > 9 && partner.CurrentBid != highestBid)
            {
                return 8;
            }
            return 0;
        }
        else if (!canPass && highestBid < 7)
        {
            // Reached only with HCP under 12 when passing is not allowed: the agent must bid 7 if
            // that still tops highestBid, and otherwise returns 0.
            return 7;
        }

        // Also reached by the 30-to-36 band when it does not bid 11.
        return 0;
    }
}
