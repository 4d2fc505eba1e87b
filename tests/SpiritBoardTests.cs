/*
 * Drives the example's two scenes with the same text commands the start reads, then checks object
 * positions, the static flags and what the scripts printed. Every test first builds its scene
 * through Board, Table or Intro, which clears the engine and reseeds Random, so each one starts
 * from the same state. Debug.Log and Application.OpenURL both write to the console, which the
 * constructor points at this test's own log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each part of the game played through the example's scenes, as the start plays it.
public class SpiritBoardTests {
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// xUnit makes a new instance for every test, so each log holds only that test's output.
	/// </summary>
	public SpiritBoardTests() { Console.SetOut(log); }

	static void Play(params string[] lines) { foreach (var line in lines) Example.Run(line); }
	/// <summary>
	/// Each command plays one frame, so a tap spans two frames: press, then release.
	/// </summary>
	static void Tap(string at, int times) { for (int i = 0; i < times; i++) Play("down " + at, "up " + at); }
	static Transform Find(string name) => Engine.Objects.Single(o => o.name == name).transform;
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);
	/// <summary>
	/// The first release starts the intro sweep, and the wait lets it finish, going by the first
	/// test, which sees it done 3.12 s after release.
	/// </summary>
	static void Intro() { Example.Board(); Play("down 100 100", "up 100 100", "wait 3.1"); }

	// The point under a screen pixel on the level plane at height y.
	static Vector3 Under(float x, float y, float height) {
		var ray = Camera.main.ScreenPointToRay(new Vector3(x, y, 0));
		float distance;
		new Plane(new Vector3(0, 1, 0), new Vector3(0, height, 0)).Raycast(ray, out distance);
		return ray.GetPoint(distance);
	}

	[Fact]
	public void IntroSweepWaitsForReleaseThenUnlocksOnceDone() {
		Example.Board();
		Play("wait 1");
		Near(new Vector3(6, 6, 0), Find("Main Camera").position);
		Play("down 100 100", "up 100 100", "wait 1.52");
		// Halfway along the arc between two markers of one length, 60 degrees apart.
		Near(new Vector3(3.4641f, 6.9282f, -3.4641f), Find("Main Camera").position);
		Assert.False(camIniSlerp.INITIALIZED);
		Play("wait 1.6");
		Assert.True(camIniSlerp.INITIALIZED);
	}

	[Fact]
	public void IntroGlideCountsTimeFromRelease() {
		Example.Table();
		Play("wait 1", "up 0 0", "wait 3");
		// Length 5 at speed 1: 3 s after the release is 0.6 of the way, whatever the wait before it.
		Near(new Vector3(0, 7.6f, -8.2f), Find("Main Camera").position);
		// The log must hold a line reading exactly 5, the distance between the table's two
		// markers: (0, 10, -10) to (0, 6, -7) is 4 down and 3 along.
		Assert.Contains("5", log.ToString().Split(Environment.NewLine));
	}

	[Fact]
	public void PlanchetteMovesOnlyWhenTouchedAfterIntroWithPanelClosed() {
		Example.Board();
		var planchette = Find("Planchette");
		Play("down 960 540", "move 1160 540", "up 1160 540");
		Play("wait 3.1", "down 600 300", "move 800 300", "up 800 300");
		// A bare up command clicks a GUI button, because the stub button fires on the release
		// frame alone. The first click opens the credits panel and the last one closes it, so the
		// drag between them runs with the panel open.
		Play("up 1812 108", "down 960 540", "move 1160 540", "up 1160 540", "up 1538 848");
		Near(new Vector3(0, 0.2f, 0), planchette.position);
		Play("down 960 540", "move 1160 540", "up 1160 540");
		Assert.True(planchette.position.x > 1);
		Assert.Equal(0.2f, planchette.position.y);
		Near((Find("PuntoMira").position - planchette.position).normalized, planchette.forward);
	}

	[Fact]
	public void AdShowsAfterFiveCountedTouchesAndIsReplaced() {
		Intro();
		Assert.Contains("HandleInterstitialLoaded event received.", log.ToString());
		Tap("600 300", 5);
		// Taps at the top edge of the screen are not counted, since thirty of them bring no ad.
		Tap("960 1070", 30);
		Assert.DoesNotContain("ADS!", log.ToString());
		// The loop stops after 100 extra taps, so a missing ad fails the assertion below instead
		// of hanging the test.
		for (int i = 0; i < 100 && !log.ToString().Contains("ADS!"); i++) Tap("600 300", 1);
		Assert.Matches("(?s)ADS!.*Opened.*Closing.*Closed.*Loaded", log.ToString());
	}

	[Fact]
	public void CreditsButtonsAndUnit() {
		Example.Board();
		Screen.height = 1079;
		Play("wait 0.02");
		Assert.Equal(42, Engine.All<Credits>().Single().customLabel4.fontSize);
		// Building the board again restores the 1080 height and resets the scene before the button
		// checks.
		Example.Board();
		Play("up 1700 108");
		Assert.False(Credits.showingCredits);
		Play("up 1812 108");
		Assert.True(Credits.showingCredits);
		Play("up 960 162");
		Assert.Contains("OpenURL market://details?id=obravio.games.ouija", log.ToString());
		Play("up 1538 848");
		Assert.False(Credits.showingCredits);
	}

	[Fact]
	public void DragObjectKeepsGrabOffsetAndDrops() {
		Example.Table();
		var candle = Find("Candle");
		var start = candle.position;
		Play("wait 5", "down 300 1000", "move 500 900", "up 500 900", "wait 5");
		Near(start, candle.position);
		// The wait holds the finger still for 25 frames mid-drag; the move after the release must
		// leave the candle where it was dropped.
		Play("down 1062 640", "move 1262 640", "wait 0.5", "move 1262 740", "up 1262 740", "move 1500 300");
		Near(start + Under(1262, 740, 0) - Under(1062, 640, 0), candle.position);
		Near(Vector3.zero, Find("Table").position);
	}

	[Fact]
	public void DragBringsCandleUnderPointerAtItsHeight() {
		Intro();
		var candle = Find("Candle");
		var start = candle.position;
		Play("down 600 300", "move 900 300", "up 900 300");
		Near(start, candle.position);
		// Unlike the table scene's drag, which keeps the grab offset, the candle here ends where
		// the pointer's ray meets the plane at its own height.
		Play("down 1305 721", "move 1400 600");
		Near(Under(1400, 600, start.y), candle.position);
	}
}
