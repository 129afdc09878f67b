using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AgentFixTests
{
	// Seat 1 bids 8, picks diamonds and leads the ace of clubs; the human, out of clubs, discards
	// the ace of hearts, and seat 2 keeps the king of hearts.
	const string AceDiscardDeal = "c14 c2 c3 d14 d13 d12 d11 d3 d2 s2 s3 s4 s5 h13 h3 h4 h5 c4 c5 c6 d4 d5 d6 s6 s7 s8 h6 h7 h8 c7 c8 c9 c10 c11 c12 c13 d7 d8 d9 h2 h9 h10 h11 h12 h14 d10 s9 s10 s11 s12 s13 s14";

	[Fact]
	public void AfterATrickTheAgentsKnowThePlayedCardsAndTheLedSuit()
	{
		Play.Game(MenuGlobalData.Difficaulty.Baby, AceDiscardDeal);
		string screen = Host.Run("BidPass");
		Assert.Equal(("8", "Diamonds"), (Play.Text(screen, "Seat1Contract"), Play.Text(screen, "Trump")));
		Assert.Equal(new[] { "c14", "c6", "c13" }, Play.Words(screen, "table"));
		Host.Run("drag h14");

		Assert.Contains("h14", AIAgent.thrownSoFar);
		Assert.Equal(CardSigns.Clubs, GameMind.previousPlayingSign);
		GameMind mind = Play.Find<GameMind>();
		Enemy seat2 = (Enemy)typeof(GameMind).GetField("enemy2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mind);
		AIAgent agent = (AIAgent)typeof(Enemy).GetField("agent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(seat2);
		Assert.Equal("h13", seat2.Hearts[0]);
		Assert.True(agent.IsHighestCardOfSuit(CardSigns.Hearts, seat2));
	}

	[Fact]
	public void TheStrongestAgentPlaysACardItHoldsAndCountsEachDefenderWinnerOnce()
	{
		Enemy left = new Enemy(0), me = new Enemy(1), right = new Enemy(2), partner = new Enemy(3);
		left.SetHand(new[] { "h5", "d2", "d3", "d4" });
		me.SetHand(new[] { "s5", "d9" });
		right.SetHand(new[] { "h14", "d14", "s14" });
		partner.SetHand(new[] { "d8", "c14", "c13", "c12", "c11" });
		AIAgent agent = new AIAgentImpossible();
		agent.CalculateHCP(me.Hand, me.Hearts, me.Spades, me.Diamonds, me.Clubs);
		agent.SetPlayers(me, partner, right, left);
		AIAgent.thrownSoFar = new List<string>();
		GameMind.previousPlayingSign = CardSigns.NoSign;

		// Second to play, out of hearts, with one trump that is not the top one.
		GameMind.currentTarneebSign = CardSigns.Spades;
		left.ThrowCard("h5");
		Assert.Equal("s5", agent.PickCard(me.Hand, CardSigns.Hearts, 1));

		// Only the right defender's ace of diamonds beats both of the side's top diamonds.
		Assert.Equal(1, agent.CountEnemyWinningSets(CardSigns.Diamonds));

		// Leading without trump, while the partner holds four trumps with the top one, and while
		// the partner holds the top card of a suit this agent is out of.
		foreach (CardSigns trump in new[] { CardSigns.Clubs, CardSigns.Hearts })
		{
			GameMind.currentTarneebSign = trump;
			Assert.Contains(agent.PickCard(me.Hand, CardSigns.NoSign, 0), me.Hand);
		}
	}
}
