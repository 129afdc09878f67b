/*
 * Drives engine components frame by frame through Engine.Frame and checks what they do over time:
 * coroutine stepping, pausing and killing, arrow and look-at motion, fading text, Arabic text
 * shaping and button wiring. xUnit builds a new instance for each test, so the constructor calls
 * Play.Start and sets the starting scene's loadTimeOut before every test. Each test creates its
 * own game objects and reads positions, colours or texts after a counted number of frames.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	public ComponentTests()
	{
		Play.Start();
		Play.Find<StartingScene>().loadTimeOut = 1000;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>
	/// Records Time.time before each one-second wait, so the list holds one entry more than the
	/// number of whole seconds that have passed, up to count entries.
	/// </summary>
	static IEnumerator Ticks(List<float> ticks, int count)
	{
		for (int i = 0; i < count; i++)
		{
			ticks.Add(Time.time);
			yield return new WaitForSeconds(1);
		}
	}

	[Fact]
	public void RoutineStepsPausesKillsCompletesAndCanBeWaitedFor()
	{
		RoutinesManager manager = RoutinesManager.instance;
		Assert.Same(manager, RoutinesManager.instance);
		List<float> ticks = new List<float>();
		Routine routine = Routine.make(Ticks(ticks, 100));
		List<bool> completed = new List<bool>();
		routine.RoutineComplete += killed => completed.Add(killed);
		routine.Start();
		// The first tick is taken as soon as the routine starts, so three ticks after 150 frames
		// mean two one-second waits have ended.
		Frames(150);
		Assert.Equal(3, ticks.Count);
		// Precision 1 means the gap between the second and third ticks must round to 1.0 at one
		// decimal place.
		Assert.Equal(1, ticks[2] - ticks[1], 1);

		// No tick arrives during the 120 paused frames, yet 30 frames after Unpause the fourth one
		// does, so pausing holds the coroutine where it was instead of ending it.
		routine.Pause();
		Frames(120);
		Assert.Equal(3, ticks.Count);
		routine.Unpause();
		Frames(30);
		Assert.Equal(4, ticks.Count);
		// The static pause and unpause calls must act on this routine as well, giving the same
		// hold-then-resume pattern with the fifth tick.
		Routine.PauseAllRoutiens();
		Frames(120);
		Assert.Equal(4, ticks.Count);
		Routine.UnPauseAllRoutiens();
		Frames(30);
		Assert.Equal(5, ticks.Count);

		// After Kill no further tick comes and rotRunning is false, even though 95 ticks were
		// still to go.
		routine.Kill();
		Frames(70);
		Assert.Equal(5, ticks.Count);
		Assert.False(routine.rotRunning);
		Routine shortOne = Routine.make(Ticks(new List<float>(), 1));
		shortOne.RoutineComplete += killed => completed.Add(killed);
		shortOne.Start();
		Frames(90);
		// The killed routine reports true and the one that ran to its end reports false, in that
		// order.
		Assert.Equal(new[] { true, false }, completed);

		float started = Time.time, waited = 0;
		// Ticks with a count of 2 waits twice for one second, so the nested coroutine should
		// finish 2 to 2.2 seconds after it starts.
		manager.StartCoroutine(Wait(Routine.make(Ticks(new List<float>(), 2)), () => waited = Time.time));
		Frames(180);
		Assert.InRange(waited - started, 2, 2.2f);

		// Loading a level destroys the old manager, which then compares false as a Unity object,
		// while instance supplies a live one.
		Application.LoadLevel("splash");
		Frames(1);
		Assert.False(manager);
		Assert.True(RoutinesManager.instance);
	}

	static IEnumerator Wait(Routine routine, System.Action then)
	{
		yield return RoutinesManager.instance.StartCoroutine(routine.StartAsCoroutine());
		then();
	}

	[Fact]
	public void ArrowReachesItsTargetBacksOffAndComesBack()
	{
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(0, 0, 100);
		ArrowScene arrow = new GameObject("Arrow").AddComponent<ArrowScene>();
		arrow.target = target;
		arrow.speed = 5;
		arrow.distance = 10;
		arrow.pingSpeed = 5;
		arrow.pongSpeed = 50;
		arrow.ChangeTarget();
		List<float> distances = new List<float>();
		for (int i = 0; i < 200; i++)
		{
			Frames(1);
			distances.Add(Vector3.Distance(arrow.transform.position, target.position));
		}
		// The arrow first closes to within 10 units of a target 100 units away, then falls back to
		// 30 or more, and the Skip check requires it to come within 10 again afterwards.
		int reached = distances.FindIndex(d => d <= 10);
		int backedOff = distances.FindIndex(reached, d => d >= 30);
		Assert.True(reached > 0 && backedOff > reached);
		Assert.Contains(distances.Skip(backedOff), d => d <= 10);
		// The target lies on the z axis, so x should stay at 0 to three decimals for the whole
		// flight.
		Assert.Equal(0, arrow.transform.position.x, 3);
	}

	[Fact]
	public void LookAtKeepsFacingItsTarget()
	{
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(100, 0, 0);
		TestLookAt looker = new GameObject("Looker").AddComponent<TestLookAt>();
		looker.target = target;
		Frames(1);
		// A rotated forward with x equal to 1 means the looker faces the target on the +x axis;
		// after the target moves to -z, z must read -1 on the next frame.
		Assert.Equal(1, (looker.transform.rotation * Vector3.forward).x, 3);
		target.position = new Vector3(0, 0, -50);
		Frames(1);
		Assert.Equal(-1, (looker.transform.rotation * Vector3.forward).z, 3);
	}

	[Fact]
	public void FloatingTextRisesFadesAndGoesAfterFiveSeconds()
	{
		GameObject sign = new GameObject("PlusOne");
		tk2dSprite sprite = sign.AddComponent<tk2dSprite>();
		sign.AddComponent<FloatingText>();
		Frames(60);
		// After 60 frames the sign has risen above 100 and its alpha has dropped below 1.
		Assert.True(sign.transform.position.y > 100);
		Assert.True(sprite.color.a < 1);
		Frames(240);
		// Still there after 300 frames and gone after 305, which pins when the object is
		// destroyed.
		Assert.True(sign);
		Frames(5);
		Assert.False(sign);
	}

	[Fact]
	public void ArabicTextIsShapedWithWesternDigits()
	{
		GameObject label = new GameObject("Title");
		tk2dTextMesh mesh = label.AddComponent<tk2dTextMesh>();
		label.AddComponent<SetArabic3dText>().text = "طرنيب 12";
		Frames(1);
		// The digits 12 end up as 21 at the front of the committed text, so the digits stay
		// Western and are not converted to Arabic ones.
		Assert.Equal("21 \uFE90\uFEF4\uFEE7\uFEAE\uFEC3", mesh.committedText);
	}

	[Fact]
	public void ButtonWithoutTargetSendsItsNameToTheRoot()
	{
		GameObject root = new GameObject("Root");
		GameObject other = new GameObject("Other");
		tk2dButton free = Button("Confirm", root.transform);
		tk2dButton bound = Button("Cancel", root.transform);
		bound.targetObject = other;
		bound.messageName = "Close";
		Frames(1);
		// A button with no target gets the root as its target and its own name as the message; a
		// button whose target and message are already set keeps them.
		Assert.Equal((root, "Confirm"), (free.targetObject, free.messageName));
		Assert.Equal((other, "Close"), (bound.targetObject, bound.messageName));
	}

	static tk2dButton Button(string name, Transform parent)
	{
		GameObject button = new GameObject(name);
		button.transform.parent = parent;
		tk2dButton tap = button.AddComponent<tk2dButton>();
		button.AddComponent<AssignButtonTarget>();
		return tap;
	}
}
