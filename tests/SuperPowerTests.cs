/*
 * Tests the stored super power, which a first start supplies as one stored power and a full rage
 * meter. It can be used in two ways: holding a finger until the sword meter fills, or clicking the
 * power button. Either way the stored power is spent and every enemy present dies once the
 * attack's animation ends. While the hold attack plays, the pause button is hidden and spawning
 * stops, and both come back when the enemies die. Spawning asks the spawner whether
 * SpawnRandomRunningObj is scheduled with Invoke.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SuperPowerTests
{
	static GameState State => GameState.Instance;

	static bool Shown (string name) => GameObject.Find (name) != null;

	/// <summary>A round on Easy with the one super power a first start stores, so the meter is full.</summary>
	static TestGame Round () => TestGame.AtMainMenu ().Do ("click Play", "click Easy", "wait 3");

	static bool Spawning => TestGame.Find<RunningObjSpawner> ("RunningObjectsParent").IsInvoking ("SpawnRandomRunningObj");

	static string Tap (EnemyObjectHandler e) => "tap " + e.transform.position.x + " " + (e.transform.position.y + 20);

	[Fact]
	public void HoldingOnAFullMeterUnleashesTheSPAnimThatKillsEveryEnemy ()
	{
		TestGame game = Round ();
		Assert.Contains ("FingerPressText", game.Look ());
		// Holding at the centre for 1.15 s starts the attack: the stored power is spent, the hero
		// is hidden behind the SPPlayerPrfab object, and the enemies on screen are kept for later
		// checks.
		game.Do ("hold 0 0 1.15");
		EnemyObjectHandler[] frozen = TestGame.Enemies;
		Vector3[] at = frozen.Select (e => e.transform.position).ToArray ();
		Assert.NotEmpty (frozen);
		Assert.Equal (0, State.CurrentSPCounter);
		Assert.True (Shown ("SPPlayerPrfab(Clone)"));
		Assert.DoesNotContain ("[hero]", game.Look ());
		Assert.False (Shown ("PauseButton"));
		Assert.False (Spawning);

		// The spark shows at 0.4 s and is gone by 1.0 s, with the enemies still alive and unmoved.
		// The lightning at 1.5 s marks them all dying and brings back the pause button and
		// spawning.
		game.Do ("wait 0.4");
		Assert.True (Shown ("Spark"));
		game.Do ("wait 0.6");
		Assert.False (Shown ("Spark"));
		Assert.False (Shown ("Lightning"));
		Assert.Equal (frozen, TestGame.Enemies);
		Assert.Equal (at, frozen.Select (e => e.transform.position));
		Assert.DoesNotContain (frozen, e => e.IsDying);

		game.Do ("wait 0.5");
		Assert.True (Shown ("Lightning"));
		Assert.All (frozen, e => Assert.True (e.IsDying));
		Assert.True (Shown ("PauseButton"));
		Assert.True (Spawning);

		// By 2 s the effect is gone, the hero is idle at (0, -450, 0) and every frozen enemy
		// counts as a kill; new enemies appear within two more seconds.
		game.Do ("wait 0.5");
		Assert.False (Shown ("SPPlayerPrfab(Clone)"));
		Assert.False (Shown ("Lightning"));
		Assert.Contains ("[hero] at (0.0, -450.0, 0.0) SowrdIdle", game.Look ());
		Assert.Empty (TestGame.Enemies);
		Assert.Equal (frozen.Length, State.CurrentEnemyKilled);
		game.Do ("wait 2");
		Assert.NotEmpty (TestGame.Enemies);
	}

	[Fact]
	public void ReleasingBeforeTheSwordMeterFillsHidesItAndSpendsNothing ()
	{
		TestGame game = Round ();
		// Pressing directly lets the test let go after 0.6 s, when the meter reads about half
		// full. Letting go then hides the meter and spends neither the stored power nor the rage
		// meter.
		Input.PointerDown (Vector3.zero);
		game.Do ("wait 0.6");
		Assert.InRange (TestGame.Find<tk2dUIProgressBar> ("SwordMeter").Value, 0.4f, 0.6f);
		Input.PointerUp (Vector3.zero);
		game.Do ("wait 2");
		string look = game.Look ();
		Assert.DoesNotContain ("SwordMeter", look);
		Assert.Contains ("[text] SuperPowers: 1", look);
		Assert.Contains ("FingerPressText", look);
		Assert.Equal (100, State.CurrentsuperPower);
		Assert.False (Shown ("SPPlayerPrfab(Clone)"));
	}

	[Fact]
	public void ThePowerButtonSendsTheHeroThroughEachSPPointThenKillsEveryEnemy ()
	{
		TestGame game = Round ();
		game.Do ("click Power");
		EnemyObjectHandler[] enemies = TestGame.Enemies;
		Assert.NotEmpty (enemies);
		Assert.Equal (0, State.CurrentSPCounter);
		Assert.DoesNotContain ("PowerButton", game.Look ());

		// Each change of the hero's clip, and where he is then.
		var steps = new List<string> ();
		tk2dSpriteAnimator hero = TestGame.Find<tk2dSpriteAnimator> ("Player");
		// Samples the hero every 0.02 s, at most 150 times (3 s), until he is idle again. Each
		// pass logs any change of clip or position and checks that no enemy dies before the last
		// step.
		for (int i = 0; i < 150 && hero.CurrentClip.name != "SowrdIdle"; i++) {
			string step = hero.CurrentClip.name + " " + hero.transform.position;
			if (steps.LastOrDefault () != step) {
				steps.Add (step);
			}
			Assert.DoesNotContain (enemies, e => e.IsDying);
			game.Do ("wait 0.02");
		}
		// The hero teleports from the start to the left point at -700, then up to y -150 at the
		// centre, then to the right point at 700; the enemies all die only after that.
		Assert.Equal (new[] { "Telepot (0.0, -450.0, 0.0)", "SuperPower (-700.0, -450.0, 0.0)", "Telepot (-700.0, -450.0, 0.0)",
			"SuperPower (0.0, -150.0, 0.0)", "Telepot (0.0, -150.0, 0.0)", "SuperPower (700.0, -450.0, 0.0)" }, steps);
		Assert.All (enemies, e => Assert.True (e.IsDying));
		game.Do ("wait 1");
		Assert.Equal (enemies.Length, State.CurrentEnemyKilled);
		Assert.Empty (TestGame.Enemies);
	}

	[Fact]
	public void SuperPowerKillsAddNoRageButAShotKillDoes ()
	{
		TestGame game = Round ();
		// Kills made by the super power leave the rage meter at 0, while the shot kill after them
		// adds 5.
		game.Do ("click Power");
		int killed = TestGame.Enemies.Length;
		game.Do ("wait 3");
		Assert.Equal (killed, State.CurrentEnemyKilled);
		Assert.Equal (0, State.CurrentsuperPower);

		game.Do (Tap (game.WaitForEnemy (e => e.transform.position.y < -400)), "wait 1");
		Assert.Equal (killed + 1, State.CurrentEnemyKilled);
		Assert.Equal (5, State.CurrentsuperPower);
	}

	[Fact]
	public void TheHudEarnsOneStoredPowerWhenKillsFillTheMeterWithNoneStored ()
	{
		TestGame game = TestGame.AtMainMenu ();
		State.CurrentSPCounter = 0;
		game.Do ("click Play", "click Easy", "wait 3");
		// With no stored power at the start, the finger prompt stays hidden.
		Assert.DoesNotContain ("FingerPressText", game.Look ());

		// Each pass shoots one enemy within 1300 of the centre and checks that the meter holds 5
		// per kill. The loop stops once a power is stored, which 20 kills (20 × 5 = 100) should
		// bring, and 60 passes is the upper limit.
		for (int i = 0; i < 60 && State.CurrentSPCounter == 0; i++) {
			Assert.Equal (State.CurrentEnemyKilled * 5, State.CurrentsuperPower);
			game.Do (Tap (game.WaitForEnemy (e => Mathf.Abs (e.transform.position.x) < 1300)), "wait 0.6");
		}
		game.Do ("wait 1");
		string look = game.Look ();
		// A full meter stores exactly one power, keeps the meter at 100 and brings the finger
		// prompt back.
		Assert.Equal (1, State.CurrentSPCounter);
		Assert.Equal (100, State.CurrentsuperPower);
		Assert.Contains ("[text] SuperPowers: 1", look);
		Assert.Contains ("[bar] RageMeter: 1.00", look);
		Assert.Contains ("FingerPressText", look);
	}
}
