/*
 * Tests core game logic directly, without running frames: notification posting and removal,
 * dealing, and the easy agent's choice of card. The assembly attribute turns off parallel test
 * runs for the whole assembly, because the tests share static state such as
 * NotificationCenter.defaultCenter, MenuGlobalData.difficaulty and CardDeck.testDeck. Listeners
 * added to the shared center are removed at the end of each test.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreTests
{
	[Fact]
	public void NotificationCenterPostsToItsTypeAndRemovesByFreshDelegate()
	{
		List<string> heard = new List<string>();
		OnNotificationDelegate bid = note => heard.Add("bid " + note.userInfo);
		OnNotificationDelegate pause = note => heard.Add("pause");
		NotificationCenter.defaultCenter.addListener(bid, NotificationType.OnBid);
		NotificationCenter.defaultCenter.addListener(pause, NotificationType.OnGamePause);
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnBid, 7));
		// Only the OnBid listener runs, with its userInfo of 7; the pause listener added for
		// another type hears nothing.
		Assert.Equal(new[] { "bid 7" }, heard);

		Recorder recorder = new Recorder();
		NotificationCenter.defaultCenter.addListener(recorder.Hear, NotificationType.OnBid);
		// A new delegate built from the same target and method is equal to the registered one
		// under .NET delegate equality, so removing it leaves the recorder's count at 0.
		NotificationCenter.defaultCenter.removeListener(new OnNotificationDelegate(recorder.Hear), NotificationType.OnBid);
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnBid, 8));
		Assert.Equal(0, recorder.count);
		Assert.Equal(new[] { "bid 7", "bid 8" }, heard);
		NotificationCenter.defaultCenter.removeListener(bid, NotificationType.OnBid);
		NotificationCenter.defaultCenter.removeListener(pause, NotificationType.OnGamePause);
	}

	class Recorder
	{
		public int count;
		public void Hear(Notification note) { count++; }
	}

	[Fact]
	public void DealGivesThirteenSortedCardsToEachSeat()
	{
		MenuGlobalData.difficaulty = MenuGlobalData.Difficaulty.Baby;
		// An empty testDeck is set before and after the deal so that this test and later ones are
		// not fed a fixed deck.
		CardDeck.testDeck = new List<string>();
		Player player = new Player(0);
		IParticipant[] seats = { player, new Enemy(1), new Enemy(2), new Enemy(3) };
		CardDeck deck = new CardDeck();
		deck.ShuffleDeck();
		deck.DistributeCards(seats[0], seats[1], seats[2], seats[3]);
		player.RemoveAllListners();

		// 52 distinct cards across four hands of 13 means no card was dealt twice.
		Assert.Equal(52, seats.SelectMany(s => s.Hand).Distinct().Count());
		foreach (IParticipant seat in seats)
		{
			Assert.Equal(13, seat.Hand.Count);
			// Expected order is hearts, clubs, diamonds, spades, then rank high to low, so h14
			// comes before h2 and h2 before c14.
			List<string> sorted = seat.Hand.OrderBy(c => "hcds".IndexOf(c[0])).ThenByDescending(c => int.Parse(c.Substring(1))).ToList();
			Assert.Equal(sorted, seat.Hand);
		}
		CardDeck.testDeck = new List<string>();
	}

	[Fact]
	public void EasyAgentFollowsTheLedSuit()
	{
		MenuGlobalData.difficaulty = MenuGlobalData.Difficaulty.Baby;
		Enemy enemy = new Enemy(1);
		enemy.SetPartner(new Enemy(3));
		enemy.SetHand(new[] { "h14", "h3", "s2", "c9", "d5" });
		string played = null;
		OnNotificationDelegate hear = note => played = ((EnemyPlayNotification)note).enemyCard;
		NotificationCenter.defaultCenter.addListener(hear, NotificationType.OnEnemyPlay);
		// With clubs led and one club in hand, c9 is the only legal card; with no led suit at
		// position 0 the agent leads h14.
		enemy.Play(CardSigns.Clubs, 1);
		Assert.Equal("c9", played);
		enemy.Play(CardSigns.NoSign, 0);
		Assert.Equal("h14", played);
		NotificationCenter.defaultCenter.removeListener(hear, NotificationType.OnEnemyPlay);
	}
}
