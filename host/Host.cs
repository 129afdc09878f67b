/*
 * Drives the engine as a text console: Main builds the scenes through Start, prints the screen,
 * then runs each input line until Engine.quit is set or input ends. Run sets Input statics or
 * sends a button's message, then advances frames at 60 per simulated second. The engine clears
 * that input after the first of those frames. Screen reads live objects and the slot arrays that
 * the game scene publishes in Scenes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: loads the scenes, runs frames, turns typed commands into input
/// and prints what the screen shows.
/// </summary>
public static class Host
{
	/// <summary>
	/// World x and y must both lie within this, so menus at ±2000 and banners at ±3000 count as off
	/// screen.
	/// </summary>
	const float ScreenEdge = 1000;

	static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Start();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	public static void Start()
	{
		Engine.scenes["splash"] = Scenes.Splash;
		Engine.scenes["menu"] = Scenes.Menu;
		Engine.scenes["game"] = Scenes.Game;
		Engine.quit = false;
		// LoadLevel only marks the scene pending: frame 1 builds and awakens it at its end, and
		// frame 2 runs Start and the first Update.
		Application.LoadLevel("splash");
		RunFrames(2);
	}

	/// <summary>Carries out one command, runs 5 seconds (or the wait) and returns the screen.</summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 5;
		if (words.Length == 0)
			return Screen();
		switch (words[0])
		{
			case "wait":
				seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "escape":
				Input.escapeUp = true;
				break;
			case "touch":
				// This point lies outside every box collider the scenes build; even the pause
				// block's box reaches only ±2000.
				Input.touches = new[] { new Touch { position = new Vector2(-5000, -5000), phase = TouchPhase.Began } };
				break;
			case "swipe":
				Input.touches = new[] { new Touch { position = new Vector2(-5000, -5000), deltaPosition = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0), phase = TouchPhase.Moved } };
				break;
			case "drag":
				// Matches the name exactly as the hand line prints it, less the asterisk.
				Transform card = Scenes.handSlots.Where(s => s.childCount > 0).Select(s => s.GetChild(0)).FirstOrDefault(c => c.name == words[1]);
				if (card == null)
					return "no card " + words[1] + " in the hand\n" + Screen();
				// With the default 300, a card at y 0 ends at y 300, the height of Throw0.
				Drag(card.position, words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 300);
				break;
			default:
				tk2dButton button = Visible<tk2dButton>().FirstOrDefault(b => b.name == words[0]);
				if (button == null || button.targetObject == null)
					return "no button " + words[0] + " on the screen\n" + Screen();
				button.targetObject.SendMessage(button.messageName);
				break;
		}
		// Five seconds gives 300 frames; even "wait 0" runs one.
		RunFrames(Math.Max(1, (int)Math.Round(seconds * 60)));
		return Screen();
	}

	/// <summary>Presses on the point, moves the pointer straight up over ten frames and lets go.</summary>
	public static void Drag(Vector3 from, float up)
	{
		Input.mousePosition = from;
		Input.mouseButtonDown = true;
		RunFrames(1);
		for (int i = 1; i <= 10; i++)
		{
			Input.mousePosition = from + new Vector3(0, up * i / 10, 0);
			RunFrames(1);
		}
		// The release reaches scripts in the next frame the caller runs.
		Input.mouseButtonUp = true;
	}

	static void RunFrames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	static T[] Visible<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(c => Math.Abs(c.transform.position.x) <= ScreenEdge && Math.Abs(c.transform.position.y) <= ScreenEdge).ToArray();
	}

	static string Shown(Transform t) { return t.name.Replace("(Clone)", ""); }

	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("buttons: " + string.Join(" ", Visible<tk2dButton>().Select(b => b.name)));
		// The bool test drops slots that a later scene load destroyed but this static array still
		// holds; an asterisk marks a card whose collider is enabled.
		screen.AppendLine("hand: " + string.Join(" ", Scenes.handSlots.Where(s => s && s.childCount > 0).Select(s => s.GetChild(0)).Select(c => c.name + (c.GetComponent<Collider>() != null && c.GetComponent<Collider>().enabled ? "*" : ""))));
		screen.AppendLine("table: " + string.Join(" ", Scenes.throwSpots.Where(s => s && s.childCount > 0).Select(s => Shown(s.GetChild(0)))));
		foreach (tk2dTextMesh text in Visible<tk2dTextMesh>().Where(t => !string.IsNullOrEmpty(t.committedText)))
			screen.AppendLine(Shown(text.transform) + ": " + text.committedText.Replace("\n", "\\n"));
		screen.Append(">");
		return screen.ToString();
	}
}
