/*
 * Drives a round through scripted taps, swipes and waits, then checks the player's animation, the
 * enemies' dying state and the kill, score and rage counters in the shared GameState singleton.
 * Round zeroes the stored super power and the rage meter before each test, so kills show up in the
 * meter. At turns an enemy's position into the coordinate text that commands take, and Clip reads
 * the current animation clip. Enemies spawn over time, so each test first waits for an enemy that
 * matches a position filter.
 */
using System;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static GameState State => GameState.Instance;

	/// <summary>
	/// Builds the "x y" text a tap or swipe takes, shifted up by dy from the enemy. Tests use 90
	/// for a head hit and 20 for a body hit: the head shot below scores 2 and the body shot adds 1.
	/// </summary>
	static string At (EnemyObjectHandler e, float dy) => (e.transform.position.x) + " " + (e.transform.position.y + dy);

	static string Clip (string name) => TestGame.Find<tk2dSpriteAnimator> (name).CurrentClip.name;

	/// <summary>A round on the ground with no stored super power, so kills fill the rage meter.</summary>
	static TestGame Round ()
	{
		TestGame game = TestGame.InRound ();
		// Zeroing both counters starts the meter empty, so each shot kill shows as +5 (5 after one
		// kill, 10 after two).
		State.CurrentSPCounter = 0;
		State.CurrentsuperPower = 0;
		return game;
	}

	[Fact]
	public void TapOnAnEnemyShootsItAndTheKillCounts ()
	{
		TestGame game = Round ();
		// A y below -400 picks an enemy down near the player's ground height (the player rests at
		// y -450).
		EnemyObjectHandler head = game.WaitForEnemy (e => e.transform.position.y < -400);
		game.Do ("tap " + At (head, 90));
		Assert.Equal ("GunHeadShot", Clip ("Player"));
		Assert.True (head.IsDying);
		// Counters are read after a one second wait, once the dying enemy has had time to be
		// counted.
		game.Do ("wait 1");
		Assert.Equal (1, State.CurrentEnemyKilled);
		// A head tap scores 2 and the body tap below adds 1, giving 2 and then 3, while rage grows
		// by 5 per kill either way.
		Assert.Equal (2, State.CurrentScore);
		Assert.Equal (5, State.CurrentsuperPower);

		EnemyObjectHandler body = game.WaitForEnemy (e => e.transform.position.y < -400);
		game.Do ("tap " + At (body, 20), "wait 1");
		Assert.Equal (2, State.CurrentEnemyKilled);
		Assert.Equal (3, State.CurrentScore);
		Assert.Equal (10, State.CurrentsuperPower);
	}

	[Fact]
	public void AnEnemyShotNearTheGateStopsAndCountsAsAKill ()
	{
		TestGame game = Round ();
		// An enemy 200 to 350 units from the centre on either side is near enough that it could
		// reach the gate and cost village health if it kept walking.
		EnemyObjectHandler enemy = game.WaitForEnemy (e => e.transform.position.y < -400 && Math.Abs (e.transform.position.x) is > 200 and < 350);
		float health = State.CurrentVillageHealth;
		game.Do ("tap " + At (enemy, 20));
		float x = enemy.transform.position.x;
		game.Do ("wait 0.3");
		// The x position must be unchanged 0.3 s after the hit, which shows that a hit enemy stops
		// walking.
		Assert.Equal (x, enemy.transform.position.x);
		game.Do ("wait 1");
		Assert.Equal (1, State.CurrentEnemyKilled);
		// Unchanged health shows the shot enemy did no damage to the village.
		Assert.Equal (health, State.CurrentVillageHealth);
	}

	[Fact]
	public void ADyingEnemyIsNotKilledTwice ()
	{
		TestGame game = Round ();
		EnemyObjectHandler enemy = game.WaitForEnemy (e => e.transform.position.y < -400);
		// Both taps land before any wait, so the second hits an enemy that is already dying; 1
		// kill and a score of 1 show it was scored once.
		game.Do ("tap " + At (enemy, 20), "tap " + At (enemy, 20), "wait 1");
		Assert.Equal (1, State.CurrentEnemyKilled);
		Assert.Equal (1, State.CurrentScore);
	}

	[Fact]
	public void SwipeAcrossEnemiesTeleportsAndSlicesThemWithACombo ()
	{
		TestGame game = Round ();
		// Two enemies far enough from the gate to die before they would reach it.
		Func<EnemyObjectHandler, bool> far = e => Math.Abs (e.transform.position.x) is > 550 and < 900;
		// A partner must not be dying, must pass TestGame.Plain, must be in the same far band and
		// must stand more than 100 units away in x, so the swipe spans a real distance.
		Func<EnemyObjectHandler, EnemyObjectHandler, bool> pair = (e, o) => !o.IsDying && TestGame.Plain (o) && far (o)
			&& Math.Abs (o.transform.position.x - e.transform.position.x) > 100;
		EnemyObjectHandler first = game.WaitForEnemy (e => far (e) && Array.Exists (TestGame.Enemies, o => pair (e, o)));
		EnemyObjectHandler second = Array.Find (TestGame.Enemies, o => pair (first, o));
		// The player should land at the second enemy's x once the swipe ends.
		float endX = second.transform.position.x;
		game.Do ("swipe " + At (first, 20) + " " + At (second, 20), "wait 0.2");
		// A teleport effect must exist 0.2 s into the swipe; by 0.5 s both enemies are dying and
		// the player's x matches endX to one decimal place.
		Assert.NotEmpty (UnityEngine.Object.FindObjectsOfType<TeleportEffectHandler> ());
		game.Do ("wait 0.3");
		Assert.True (first.IsDying && second.IsDying);
		Assert.Equal (endX, TestGame.Find ("Player").transform.position.x, 1);
		Assert.NotNull (TestGame.Find ("ComboPrefab(Clone)"));
		// Two sword kills in one swipe show a +2 combo, score 2 each for a total of 4, and the
		// combo count is back to 0 a second later.
		Assert.Contains ("[text] ComboCount: +2", game.Look ());
		game.Do ("wait 1");
		Assert.Equal (2, State.CurrentEnemyKilled);
		Assert.Equal (4, State.CurrentScore);
		Assert.Equal (0, State.CurrentComboCount);
	}

	[Fact]
	public void ASingleSwordKillMakesNoCombo ()
	{
		TestGame game = Round ();
		EnemyObjectHandler enemy = game.WaitForEnemy (e => e.transform.position.y < -440);
		Vector3 p = enemy.transform.position;
		// A 120-unit horizontal swipe across one enemy's body kills only that enemy, so no combo
		// object appears and the score is 1.
		game.Do ("swipe " + (p.x - 60) + " " + (p.y + 20) + " " + (p.x + 60) + " " + (p.y + 20), "wait 0.5");
		Assert.True (enemy.IsDying);
		Assert.Null (TestGame.Find ("ComboPrefab(Clone)"));
		game.Do ("wait 1");
		Assert.Equal (1, State.CurrentScore);
	}

	[Fact]
	public void TapOnAnEmptySpotTeleportsAndFallsBack ()
	{
		// The player teleports to the empty spot at (300, 0), then after three seconds drops back
		// to ground height -450 at the same x.
		TestGame game = Round ().Do ("tap 300 0", "wait 0.3");
		Assert.Equal (new Vector3 (300, 0, 0), TestGame.Find ("Player").transform.position);
		game.Do ("wait 3");
		Assert.Equal (new Vector3 (300, -450, 0), TestGame.Find ("Player").transform.position);
	}

	[Fact]
	public void SwipeAcrossNoEnemyKillsThoseNearTheLanding ()
	{
		TestGame game = Round ();
		EnemyObjectHandler enemy = game.WaitForEnemy (e => e.transform.position.y < -400 && Math.Abs (e.transform.position.x) < 800);
		Vector3 p = enemy.transform.position;
		// The vertical swipe from y -150 to -350 crosses no enemy, yet the landing at the enemy's
		// x kills it.
		game.Do ("swipe " + p.x + " -150 " + p.x + " -350", "wait 0.6");
		Assert.True (enemy.IsDying);
		Assert.Equal (p.x, TestGame.Find ("Player").transform.position.x, 1);
	}

	[Fact]
	public void CriticalStrikeSlowsTheGameAndZoomsOnce ()
	{
		TestGame game = Round ();
		EnemyObjectHandler enemy = game.WaitForEnemy (e => true);
		// Sending the message twice must still give one critical strike object, a time scale of
		// 0.2 and a zoom above 1.
		enemy.SendMessage ("SlowKillEffect");
		enemy.SendMessage ("SlowKillEffect");
		game.Do ("wait 0.2");
		Assert.Single (UnityEngine.Object.FindObjectsOfType<CriticalStrikePrefabHandler> ());
		Assert.Equal (0.2f, Time.timeScale);
		Assert.True (TestGame.Find<tk2dCamera> ("Main Camera").ZoomFactor > 1);
		game.Do ("wait 1.5");
		// After 1.5 more seconds, the time scale and the camera zoom are both back to 1.
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, TestGame.Find<tk2dCamera> ("Main Camera").ZoomFactor);
	}

	[Fact]
	public void NoInputActsWhilePaused ()
	{
		TestGame game = Round ();
		EnemyObjectHandler enemy = game.WaitForEnemy (e => true);
		// While paused, neither the tap on the enemy nor the empty-spot tap has any effect: the
		// enemy lives and the player stays at (0, -450, 0).
		game.Do ("click Pause", "tap " + At (enemy, 20), "tap 300 0", "wait 0.5");
		Assert.False (enemy.IsDying);
		Assert.Equal (new Vector3 (0, -450, 0), TestGame.Find ("Player").transform.position);
	}
}
