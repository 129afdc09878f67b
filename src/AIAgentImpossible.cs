/*
 * Plays the strongest computer opponent, with the same seat dispatch and follow rules as
 * AIAgentHard but a longer lead plan and more use of the partner's holdings. FirstToThrow works
 * through trump pulls, suits tied to the partner and suits with a set-winning card before leading
 * low. When void in the led suit, SecondToThrow leaves the trick to a partner who holds a card
 * above the winner, and otherwise ruffs or discards from chosen suits. MakeBid passes at once when
 * the partner has already won the bid.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIAgentImpossible : AIAgent
{
    /// <summary>
    /// Dispatch maps the card count to a seat: 0 leads, 1 and 2 follow, and 3 or more plays last.
    /// </summary>
    public override string PickCard(List<string> hand, CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        if (numberOfThrownCards == 0)
            return FirstToThrow(currentPlayingSign, numberOfThrownCards);
        else if (numberOfThrownCards == 1)
            return SecondToThrow(currentPlayingSign, numberOfThrownCards);
        else if (numberOfThrownCards == 2)
            return ThirdToThrow(currentPlayingSign, numberOfThrownCards);
        else
            return FourthToThrow(currentPlayingSign, numberOfThrownCards);
    }

    public override string FirstToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // Lead choices are tried in a fixed priority, and the first that yields a card is played.
        // Each later step runs only when every earlier one gave false, an empty string or
        // CardSigns.NoSign.
        if (CheckPullTarneeb())
            return GetHighestOfSuit(GameMind.currentTarneebSign);
        // After the agent's own trump pull, CheckPullTarneebPartner leads a low trump, when one is
        // held, before any other lead choice.
        if (CheckPullTarneebPartner() && GetLowestOfSuit(GameMind.currentTarneebSign) != string.Empty)
            return GetLowestOfSuit(GameMind.currentTarneebSign);

        // The helper is called twice, once to test for an empty string and once to return the
        // card, so both calls must give the same card with no state change between them.
        if (GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign) != string.Empty)
            return GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign);

        // When SuitOutOff names a suit for the partner, this agent leads its lowest card of that
        // suit.
        CardSigns suitOut = SuitOutOff(partner);
        if (suitOut != CardSigns.NoSign)
            return GetLowestOfSuit(suitOut);

        // If GetSuitWithCardToWinSet finds a suit for this agent, that suit is led with its
        // highest card. Asked about the partner, the same helper leads this agent's lowest card of
        // that suit, and only when one is held.
        CardSigns setWin = GetSuitWithCardToWinSet(me);
        if (setWin != CardSigns.NoSign)
            return GetHighestOfSuit(setWin);

        setWin = GetSuitWithCardToWinSet(partner);
        if (setWin != CardSigns.NoSign && GetLowestOfSuit(setWin) != string.Empty)
            return GetLowestOfSuit(setWin);

        // GetLastCardOfSuit reports no card with an empty string.
        string lastCard = GetLastCardOfSuit();
        if (lastCard != string.Empty)
            return lastCard;

        // The next two steps lead low in a suit tied to the partner: first
        // GetSuitPartnerDominatesWith, then SuitPartnerNeeds, whose card is checked for an empty
        // string before use.
        CardSigns partnerAccordingCard = GetSuitPartnerDominatesWith();

        if (partnerAccordingCard != CardSigns.NoSign)
            return GetLowestOfSuit(partnerAccordingCard);

        CardSigns partnerSuit = SuitPartnerNeeds();

        if (partnerSuit != CardSigns.NoSign)
        {
            string partnerSuitCard = GetLowestOfSuit(partnerSuit);
            if (partnerSuitCard != string.Empty)
                return partnerSuitCard;
        }
        return GetLowestCardPossible();
    }

    public override string SecondToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // winner is the participant currently taking the trick; its suit and number guide every
        // choice below.
        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);

        // Trump led: play the top trump if held, else a card above the winner, else the lowest
        // trump. Without trumps, discard from SuitINeed's suit or play the lowest card.
        if (currentPlayingSign == GameMind.currentTarneebSign)
        {
            if (NumOfTatneebs(me) > 0)
            {
                if (IsHighestCardOfSuit(currentPlayingSign, me))
                    return GetHighestOfSuit(currentPlayingSign);

                string highestOfSuit = GetHigherOfSuit(winner.CurrentThrownCardSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;

                return GetLowestOfSuit(GameMind.currentTarneebSign);
            }
            else
            {
                CardSigns suitINeed = SuitINeed();
                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
        }
        // Following suit, the agent tries to win even if the trick was trumped: its top card, else
        // a card above the winner's number, else its lowest of the suit. If void, and the partner
        // holds the top led-suit card or one above the winner's number, the lowest card is thrown
        // and the trick is left to the partner.
        if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
        {
            if (IsHighestCardOfSuit(currentPlayingSign, me))
                return GetHighestOfSuit(currentPlayingSign);

            string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

            if (highestOfSuit != string.Empty)
                return highestOfSuit;

            return GetLowestOfSuit(currentPlayingSign);
        }
        else if (IsHighestCardOfSuit(currentPlayingSign, partner) ||
                HasHigherOfSuit(partner, currentPlayingSign, winner.CurrentThrownCardNumber))

            return GetLowestCardPossible();

        else if (NumOfTatneebs(me) > 0)
        {
            // Otherwise trump with the top trump if held, else with the second-highest trump when
            // more than four are held, else with the lowest trump.
            if (IsHighestCardOfSuit(GameMind.currentTarneebSign, me))
                return GetHighestOfSuit(GameMind.currentTarneebSign);

            if (GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign) != string.Empty)
                return GetSecondHighestOfPlayerTarneeb(GameMind.currentTarneebSign);

            return GetLowestOfSuit(GameMind.currentTarneebSign);
        }
        // Reached only when void in the led suit, holding no trumps, and with no partner card
        // ready to win. The discard is the lowest card of the suit GetSuitWithHighestPoints names,
        // then of the suit GetSuitWithHighestCardValue names.
        CardSigns suitWithHighestPoints = GetSuitWithHighestPoints(me);
        if (suitWithHighestPoints != CardSigns.NoSign)
        {
            return GetLowestOfSuit(suitWithHighestPoints);
        }

        suitWithHighestPoints = GetSuitWithHighestCardValue(me);
        if (suitWithHighestPoints != CardSigns.NoSign)
        {
            return GetLowestOfSuit(suitWithHighestPoints);
        }
        return GetLowestCardPossible();
    }

    public override string ThirdToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {

        // winner is the participant currently taking the trick.
        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);
        // With the partner winning, the agent plays low: its lowest card of the led suit, or a
        // discard when void.
        if (winner.PlayerNumber == partner.PlayerNumber)
        {
            if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
            {
                return GetLowestOfSuit(currentPlayingSign);
            }
            else
            {
                CardSigns suitINeed = SuitINeed();

                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
        }
        // Trump led: a trump must beat the winner's number; no top card is played first, unlike
        // SecondToThrow.
        if (currentPlayingSign == GameMind.currentTarneebSign)
        {
            if (NumOfTatneebs(me) > 0)
            {
                string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;

                return GetLowestOfSuit(GameMind.currentTarneebSign);
            }
            else
            {
                CardSigns suitINeed = SuitINeed();
                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
        }
        // Following suit is an attempt to win only when no trump has taken the trick; otherwise
        // the lowest card of the suit is played.
        if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
        {
            if (winner.CurrentThrownCardSign != GameMind.currentTarneebSign)
            {
                string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;
            }

            return GetLowestOfSuit(currentPlayingSign);
        }
        // Void with trumps: over-trump when a trump is winning, discarding if that is not
        // possible; otherwise ruff with the lowest trump.
        if (NumOfTatneebs(me) > 0)
        {
            if (winner.CurrentThrownCardSign == GameMind.currentTarneebSign)
            {
                string highestOfSuit = GetHigherOfSuit(GameMind.currentTarneebSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;

                CardSigns suitINeed = SuitINeed();
                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
            return GetLowestOfSuit(GameMind.currentTarneebSign);
        }
        // Reached only when void in the led suit and holding no trumps.
        CardSigns suitINeed1 = SuitINeed();
        if (suitINeed1 != CardSigns.NoSign)
            return GetLowestOfSuit(suitINeed1);

        return GetLowestCardPossible();
    }

    public override string FourthToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // The last seat follows the same tree as ThirdToThrow.
        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);
        // A partner who is already winning gets this agent's lowest led-suit card, or a discard
        // when void.
        if (winner.PlayerNumber == partner.PlayerNumber)
        {
            if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
            {
                return GetLowestOfSuit(currentPlayingSign);
            }
            else
            {
                CardSigns suitINeed = SuitINeed();
                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
        }
        if (currentPlayingSign == GameMind.currentTarneebSign)
        {
            if (NumOfTatneebs(me) > 0)
            {
                string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;

                return GetLowestOfSuit(GameMind.currentTarneebSign);
            }
            else
            {
                CardSigns suitINeed = SuitINeed();
                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }
        }
        if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
        {
            if (winner.CurrentThrownCardSign != GameMind.currentTarneebSign)
            {
                string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;
            }

            return GetLowestOfSuit(currentPlayingSign);
        }
        if (NumOfTatneebs(me) > 0)
        {
            if (winner.CurrentThrownCardSign == GameMind.currentTarneebSign)
            {
                string highestOfSuit = GetHigherOfSuit(GameMind.currentTarneebSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;

                CardSigns suitINeed = SuitINeed();

                if (suitINeed != CardSigns.NoSign)
                    return GetLowestOfSuit(suitINeed);

                return GetLowestCardPossible();
            }

            return GetLowestOfSuit(GameMind.currentTarneebSign);
        }
        CardSigns suitINeed1 = SuitINeed();
        if (suitINeed1 != CardSigns.NoSign)
            return GetLowestOfSuit(suitINeed1);

        return GetLowestCardPossible();
    }

    public override int MakeBid(int highestBid, bool canPass)
    {
        // When the partner has already won the bid, this agent's bidding ends with 0 before any
        // point band is checked.
        if (partner.IsBidWinner)
        {
            Debug.Log("My partner won bid");
            return 0;
        }
        if (overallHCP >= 37)
        {
            return 13;

        }
        // In this band, 11 is bid only over a bid below 10 that is not the partner's. Over 10, or
        // over the partner's bid, the band ends at the final 0. Example: 33 points over an
        // opponent's 9 gives 11.
        if (overallHCP >= 30 && overallHCP < 37)
        {
            if (highestBid < 10 && partner.CurrentBid != highestBid)
                return 11;
        }
        else if (overallHCP >= 25 && overallHCP < 30)
        {
            if (highestBid < 10)
                return 10;
            // Example: 26 points over an opponent's 10 gives 0, since 26 <= 27; 28 points gives
            // 11.
            if (highestBid < 11 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 27)
                    return 11;
                else if (overallHCP <= 27)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 20 && overallHCP < 25)
        {
            if (highestBid < 9)
                return 9;

            if (highestBid < 10 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 22)
                    return 10;
                else if (overallHCP <= 22)
                    return 0;
            }
            else
                return 0;
        }

        else if (overallHCP >= 15 && overallHCP < 20)
        {

            if (highestBid < 8)
                return 8;
            if (highestBid < 9 && partner.CurrentBid != highestBid)
            {
                if (overallHCP > 17)
                    return 9;
                else if (overallHCP <= 17)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 12 && overallHCP < 17)
        {
            // Only 12 to 14 points reach this band, since higher totals match earlier branches.
            if (highestBid < 8)
                return 8;
            if ((overallHCP > 15) && partner.CurrentBid != highestBid)
                return 9;
        }
        else if (overallHCP < 12)
        {
            // Below 12 points with passing allowed, the agent opens at 7 under a lower bid and
            // raises to 8 over a 7 only with 10 or 11 points. When the agent may not pass, it bids
            // 7 whenever the high bid is below 7.
            if (canPass)
            {
                if (highestBid < 7)
                    return 7;
                if ((highestBid < 8) && (overallHCP > 9) && partner.CurrentBid != highestBid)
                    return 8;
            }
            else if (highestBid < 7)
                return 7;
        }
        // All remaining cases pass with 0.
        return 0;
    }
}
