using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Drives the host as a player would, and reads its screen.</summary>
static class Play
{
	// Seat 1 gets the first 13 cards of a first-round deal, then seats 2, 3 and the human.
	public const string ForcedDealerDeal = "h3 h4 h5 h6 h7 c3 c4 d2 d3 d4 s2 s3 s4 h8 h9 h10 h11 c5 c6 d5 d6 d7 s5 s6 s7 s8 c7 c8 c9 c10 d8 d9 d10 d11 d12 s9 s10 s11 s12 h2 h12 h13 h14 c2 c11 c12 c13 c14 d13 d14 s13 s14";
	public const string ComputerBidDeal = "h14 h2 h3 h4 d14 d2 d3 d4 c13 c2 c3 c4 s2 s14 s13 s12 s10 s5 s4 s3 h13 h5 d13 d5 c5 c6 h6 h7 h8 d6 d7 d8 c7 c8 c9 s6 s7 s8 s9 h9 h10 h11 h12 d9 d10 d11 d12 c10 c11 c12 c14 s11";

	public static StringWriter output;

	/// <summary>Loads the table with the menu's choices stored and the deal given (random if none).</summary>
	public static string Game(int difficulty, string deal = null, int place = Place.Baloot, int avatar = MenuGlobalData.Avatar.Skeleton, string wait = "wait 8")
	{
		Start();
		MenuGlobalData.difficaulty = difficulty;
		MenuGlobalData.place = place;
		MenuGlobalData.avatar = avatar;
		Deal(deal);
		Application.LoadLevel("game");
		return Host.Run(wait);
	}

	/// <summary>Starts the host at the splash, with what the game prints kept for reading.</summary>
	public static void Start()
	{
		output = new StringWriter();
		Console.SetOut(output);
		Host.Start();
	}

	public static void Deal(string deal)
	{
		CardDeck.testDeck = deal == null ? new List<string>() : deal.Split(' ').ToList();
	}

	public static string[] Words(string screen, string line)
	{
		Match m = Regex.Match(screen, "^" + line + ":(.*)$", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value.Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
	}

	public static string Text(string screen, string name)
	{
		Match m = Regex.Match(screen, "^" + name + ": (.*)$", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value : null;
	}

	public static string[] Playable(string screen)
	{
		return Words(screen, "hand").Where(c => c.EndsWith("*")).Select(c => c.TrimEnd('*')).ToArray();
	}

	/// <summary>Passes or makes the lowest bid offered, picks hearts, plays the first card it may, until the round's banner shows.</summary>
	public static string Round(string screen, Action beforeLastTrick = null)
	{
		for (int step = 0; step < 80; step++)
		{
			string[] buttons = Words(screen, "buttons");
			string[] playable = Playable(screen);
			if (buttons.Contains("NextRound"))
				return screen;
			if (buttons.Contains("BidPass"))
				screen = Host.Run("BidPass");
			else if (buttons.Any(b => b.StartsWith("Bid")))
				screen = Host.Run(buttons.First(b => b.StartsWith("Bid")));
			else if (buttons.Contains("HeartsButton"))
				screen = Host.Run("HeartsButton");
			else if (playable.Length > 0)
			{
				if (Words(screen, "hand").Length == 1 && beforeLastTrick != null)
					beforeLastTrick();
				screen = Host.Run("drag " + playable[0]);
			}
			else
				screen = Host.Run("wait 5");
			Assert.DoesNotContain("Exception", output.ToString());
		}
		throw new Exception("the round did not end:\n" + screen);
	}

	public static T Find<T>() where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}
