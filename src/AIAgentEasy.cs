/*
 * Plays the simplest computer opponent: a card is chosen only by matching the led suit, and a bid
 * only by the point total in overallHCP. PickCard scans the hand for the first card of the led
 * suit and otherwise plays the first card. All four seat methods route to it with the inherited
 * hand, so seat order never changes the choice. MakeBid maps the points to a bid in bands of five.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIAgentEasy : AIAgent
{
    /// <summary>
    /// The hand must hold at least one card, because every path that finds no match reads hand[0].
    /// A card's first character names its suit: 'h', 'd', 'c' or 's'. Any other sign value skips
    /// the scan and plays the first card directly.
    /// </summary>
    public override string PickCard(List<string> hand, CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        if (currentPlayingSign == CardSigns.Hearts)
        {
            foreach (string c in hand)
            {
                // if this card is from Hearts
                if (c[0] == 'h')
                {
                    return c;
                }
            }
        }
        else if (currentPlayingSign == CardSigns.Diamonds)
        {
            foreach (string c in hand)
            {
                // if this card is from Diamonds
                if (c[0] == 'd')
                {
                    return c;
                }
            }
        }
        else if (currentPlayingSign == CardSigns.Clubs)
        {
            foreach (string c in hand)
            {
                // if this card is from Clubs
                if (c[0] == 'c')
                {
                    return c;
                }
            }
        }
        else if (currentPlayingSign == CardSigns.Spades)
        {
            foreach (string c in hand)
            {
                // if this card is from Spades
                if (c[0] == 's')
                {
                    return c;
                }
            }
        }
        else
        {
            //Throw the first card
            return hand[0];
        }

        // Reached when no card of the led suit is in the hand; the first card is thrown whatever
        // its suit.
        return hand[0];
    }

    public override string FirstToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        // Each seat method passes the same arguments, so this agent plays the same way in every
        // position.
        return PickCard(hand, currentPlayingSign, numberOfThrownCards);
    }

    public override string SecondToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        return PickCard(hand, currentPlayingSign, numberOfThrownCards);
    }

    public override string ThirdToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        return PickCard(hand, currentPlayingSign, numberOfThrownCards);
    }

    public override string FourthToThrow(CardSigns currentPlayingSign, int numberOfThrownCards)
    {
        return PickCard(hand, currentPlayingSign, numberOfThrownCards);
    }

    public override int MakeBid(int highestBid, bool canPass)
    {
        // Passing needs both permission and fewer than 10 points. With fewer than 10 points and no
        // permission, no band below matches and the method still reaches the final 0.
        if (canPass && overallHCP<10)
            return 0;
        if (overallHCP >= 10 && overallHCP < 15)
        {
            // Each band opens at one level when the current high bid is lower, and raises one more
            // only in the upper part of the band. Example: 13 points over a bid of 7 skips the 7,
            // then 13 > 12 gives 8; with 11 points the same bid gives 0.
            if (highestBid < 7)
                return 7;
            if(highestBid<8)
            {
                if (overallHCP > 12)
                    return 8;
                else if (overallHCP <= 12)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 15 && overallHCP < 20)
        {
            if (highestBid < 8)
                return 8;
            if (highestBid < 9)
            {
                if (overallHCP > 17)
                    return 9;
                else if (overallHCP <= 17)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 20 && overallHCP < 25)
        {
            if (highestBid < 9)
                return 9;
            if (highestBid < 10)
            {
                if (overallHCP > 22)
                    return 10;
                else if (overallHCP <= 22)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 25 && overallHCP < 30)
        {
            if (highestBid < 10)
                return 10;
            if (highestBid < 11)
            {
                if (overallHCP > 27)
                    return 11;
                else if (overallHCP <= 27)
                    return 0;
            }
            else
                return 0;
        }
        else if (overallHCP >= 30 && overallHCP < 37)
        {
            // From 30 to 36 points the bid is 11 while it still beats the highest bid.
            if (highestBid < 11)
                return 11;
        }
        else if (overallHCP >= 37)
        {
            // 37 points or more always bids 13, whatever the current high bid.
            return 13;
        }
        return 0;
    }
}
