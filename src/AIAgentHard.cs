/*
 * Chooses a card for a trick by seat and by who is winning it, and a bid by point bands that avoid
 * raising over the partner. PickCard sends the count of cards already thrown to one of four seat
 * methods. Each reads the trump suit from GameMind.currentTarneebSign and, after the lead, the
 * current winner from SetWinnerSoFar. The helpers report no card with an empty string and no suit
 * with CardSigns.NoSign, and the seat methods test for these before falling back to a cheaper
 * play.
 */
using System.Collections.Generic;

public class AIAgentHard : AIAgent
{
    /// <summary>
    /// Any count of 3 or more goes to FourthToThrow. The count is the number of cards already on
    /// the table, so 0 means this agent leads.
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
        // The lead tries these in order: a trump pull with the highest trump when CheckPullTarneeb
        // agrees; a suit other than trump in which this agent holds the top card; the lowest card
        // of the suit the partner needs; and last, the lowest card overall.
        if (CheckPullTarneeb())
            return GetHighestOfSuit(GameMind.currentTarneebSign);

        // Suits are checked Hearts, Diamonds, Spades, Clubs, so with top cards in two suits the
        // earlier one is led. The trump suit is skipped in these four checks, and the card played
        // is element 0 of that suit's list.
        if (IsHighestCardOfSuit(CardSigns.Hearts, me) && !(GameMind.currentTarneebSign == CardSigns.Hearts))
            return hearts[0];

        if (IsHighestCardOfSuit(CardSigns.Diamonds, me) && !(GameMind.currentTarneebSign == CardSigns.Diamonds))
            return diamonds[0];

        if (IsHighestCardOfSuit(CardSigns.Spades, me) && !(GameMind.currentTarneebSign == CardSigns.Spades))
            return spades[0];

        if (IsHighestCardOfSuit(CardSigns.Clubs, me) && !(GameMind.currentTarneebSign == CardSigns.Clubs))
            return clubs[0];

        CardSigns partnerSuit = SuitPartnerNeeds();

        if (partnerSuit != CardSigns.NoSign)
        {
            string partnerSuitCard = GetLowestOfSuit(partnerSuit);
            // An empty string means no card of that suit is held, so the lead falls through to the
            // lowest card.
            if (partnerSuitCard != string.Empty)
                return partnerSuitCard;
        }

        return GetLowestCardPossible();
    }

    public override string SecondToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // winner is the participant whose card currently takes the trick; its suit and number are
        // read below.
        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);

        // Trump led: with trumps, play the top trump if held, else a card above the winner, else
        // the lowest trump. Without trumps, discard from the suit SuitINeed names or play the
        // lowest card.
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
        // When following the led suit, the agent tries to win only if no trump has taken the
        // trick, using its top card or any card above the winner's number. If the trick was
        // trumped, or nothing beats the winner, it plays the lowest card of the suit.
        if (NumOfCardOfSuit(currentPlayingSign, me) > 0)
        {
            if (winner.CurrentThrownCardSign != GameMind.currentTarneebSign)
            {
                if (IsHighestCardOfSuit(currentPlayingSign, me))
                    return GetHighestOfSuit(currentPlayingSign);

                string highestOfSuit = GetHigherOfSuit(currentPlayingSign, winner.CurrentThrownCardNumber);

                if (highestOfSuit != string.Empty)
                    return highestOfSuit;
            }
            return GetLowestOfSuit(currentPlayingSign);
        }
        // Void in the led suit: if a trump is already winning, over-trump with a higher trump or
        // else discard; if no trump is on the trick yet, ruff with the lowest trump.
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
        else
        {
            // With no led-suit cards and no trumps, the discard comes from the suit SuitINeed
            // names, else the lowest card.
            CardSigns suitINeed = SuitINeed();
            if (suitINeed != CardSigns.NoSign)
                return GetLowestOfSuit(suitINeed);

            return GetLowestCardPossible();
        }
    }

    public override string ThirdToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {

        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);
        // When the partner is winning, the agent plays its lowest card of the led suit, or
        // discards when void, so no high card is spent on that trick.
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
        // Otherwise the order matches SecondToThrow, except that the top card is never played just
        // for being the top card; only a card above the winner's number is tried.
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
        // Reached only with no card of the led suit and no trumps.
        CardSigns suitINeed1 = SuitINeed();

        if (suitINeed1 != CardSigns.NoSign)
            return GetLowestOfSuit(suitINeed1);

        return GetLowestCardPossible();
    }

    public override string FourthToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        IParticipant winner = SetWinnerSoFar(numberOfThrownCards);
        // The last seat uses the same tree as ThirdToThrow: play low when the partner is winning;
        // otherwise beat the winner's number if possible, else play low or discard.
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
        // Bands are checked from the top down, so each band's lower bound is set by the band above
        // it. The partner.CurrentBid != highestBid tests stop a raise over a bid the partner holds
        // as the highest.
        if (overallHCP >= 37)
        {
            return 13;
        }
        if (overallHCP >= 30 && overallHCP < 37)
        {
            // The 30-36 band bids 11 only over a bid below 11; otherwise control falls through to
            // the final return 0.
            if (highestBid < 11 && partner.CurrentBid != highestBid)
                return 11;
        }
        else if (overallHCP >= 25 && overallHCP < 30)
        {
            if (highestBid < 10)
                return 10;
            // Example: 28 points over an opponent's 10 gives 11, since 28 > 27. If the partner
            // made that 10, or the bid is already 11, the result is 0.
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
            // Only 12 to 14 points reach this band, because 15 and above match earlier branches.
            // Over a bid of 8 or more, this band ends at the final 0.
            if (highestBid < 8)
                return 8;
            if ((overallHCP > 15) && partner.CurrentBid != highestBid)
                return 9;
        }
        else if (overallHCP < 12)
        {
            // With fewer than 12 points and passing allowed, the agent still opens at 7 under a
            // lower bid, and goes to 8 over a 7 only with 10 or 11 points and only when that 7 is
            // not the partner's. Without the right to pass, it bids 7 whenever the high bid is
            // below 7.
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
        // Every case that returned no bid above passes with 0.
        return 0;
    }
}
