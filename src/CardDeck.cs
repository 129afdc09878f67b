/*
 * Builds the 52 card codes, each a suit letter h, d, c or s followed by a rank from 2 to 14, for
 * example "s14", then shuffles them and deals four hands of 13. ShuffleDeck draws cards out of
 * deck until it is empty and calls ResetDeck to refill it. The static testDeck can hold a deck
 * that is reused instead of shuffling.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class CardDeck
{
    List<string> deck;
    List<string> shuffledDeck;

    public CardDeck()
    {
        deck = new List<string>();
        shuffledDeck = new List<string>();
        ResetDeck();
    }
    public static List<string> testDeck = new List<string>();

    /// <summary>
    /// Appends without clearing, so it must run only on an empty deck, as in the constructor and
    /// after ShuffleDeck has drawn all 52 cards.
    /// </summary>
    public void ResetDeck()
    {
        for (int a = 0; a < 4; a++)
        {
            for (int i = 2; i <= 14; i++)
            {
                if (a == 0)
                {
                    deck.Add("h" + i);
                }
                if (a == 1)
                {
                    deck.Add("d" + i);
                }
                if (a == 2)
                {
                    deck.Add("c" + i);
                }
                if (a == 3)
                {
                    deck.Add("s" + i);
                }
            }
        }

    }

    public void ShuffleDeck()
    {
        shuffledDeck.Clear();
        // Once set, testDeck and shuffledDeck are the same list, so the Clear above also empties
        // testDeck on this instance's next call; another CardDeck that finds testDeck filled
        // reuses it.
        if (testDeck.Count != 0)
        {
            shuffledDeck = testDeck;
            return;
        }
        UnityEngine.Random.seed = (int)DateTime.Now.Ticks;


        for (int i = 0; i < 52; i++)
        {
            int random = UnityEngine.Random.Range(0, deck.Count);

            shuffledDeck.Add(deck[random]);
            deck.RemoveAt(random);

        }
        testDeck = shuffledDeck;
        ResetDeck();
    }

    /// <summary>
    /// Distribute Cards to players
    /// </summary>    
    public void DistributeCards(IParticipant part1, IParticipant part2, IParticipant part3, IParticipant part4)
    {

        // Needs 52 cards in shuffledDeck, or GetRange throws.
        part1.SetHand(shuffledDeck.GetRange(0, 13).ToArray());
        part2.SetHand(shuffledDeck.GetRange(13, 13).ToArray());
        part3.SetHand(shuffledDeck.GetRange(26, 13).ToArray());
        part4.SetHand(shuffledDeck.GetRange(39, 13).ToArray());

    }

    public string[] ShuffledDeck
    {
        get
        {
            return shuffledDeck.ToArray();
        }


    }

}
