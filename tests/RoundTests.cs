/*
 * Plays whole rounds, from choosing a difficulty to the result view. The tests check each
 * difficulty's settings, enemy spawning and waves, village damage and the HUD, pausing and the
 * shop, the cheat sequence, spending a life to continue, and saving the best score. They move time
 * forward with waits and read or set GameState fields directly. For example, setting village
 * health to 1 makes the next arriving enemy end the round, and WaitForEnemy with a predicate on
 * State.IsHealthEmpty waits for that.
 */
using System;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static GameState State => GameState.Instance;

	[Fact]
	public void DifficultyLoadsPlaySceneWithItsSettings ()
	{
		TestGame game = TestGame.InRound ("Hard");
		Assert.Contains ("== PlayScene", game.Look ());
		// Hard sets enemy damage to 7 and the spawn interval to 1.0 s, and the village starts at
		// full health of 100.
		Assert.Equal (Constants.GameDifficulty.Hard, State.CurrentGameDifficulty);
		Assert.Equal (7, State.CurrentEnemyDamage);
		Assert.Equal (1.0f, State.CurrentFreqTime);
		Assert.Equal (100, State.CurrentVillageHealth);
	}

	[Fact]
	public void EnemiesSpawnEachIntervalAndTheNextWaveSpawnsMore ()
	{
		TestGame game = TestGame.InRound ();
		// One enemy exists after 1.5 s and two after 3 s, each parented under the running-object
		// parent.
		game.Do ("wait 1.5");
		Assert.Single (TestGame.Enemies);
		Assert.Same (GameObject.Find (Constants.RUNNING_OBJECT_PARENT).transform, TestGame.Enemies [0].transform.parent);
		game.Do ("wait 1.5");
		Assert.Equal (2, TestGame.Enemies.Length);

		// Marking the whole wave killed starts the next one, with 2 enemies per spawn and 30 per
		// wave. No enemy spawns for 4.3 s (1.5 + 2.8), then two arrive together by 4.5 s.
		State.CurrentEnemyKilled = State.CurrentWaveCount;
		int spawned = State.CurrentEnemyCounter;
		game.Do ("wait 1.5");
		Assert.Equal (2, State.CurrentEnemyFreq);
		Assert.Equal (30, State.CurrentWaveCount);
		game.Do ("wait 2.8");
		Assert.Equal (spawned, State.CurrentEnemyCounter);
		game.Do ("wait 0.2");
		Assert.Equal (spawned + 2, State.CurrentEnemyCounter);
	}

	[Fact]
	public void ArrivingEnemiesDamageTheVillageAndLeave ()
	{
		TestGame game = TestGame.InRound ().Do ("wait 20");
		// Nothing is shot, so enemies spawned but no longer alive must have arrived. Each arrival
		// costs 3 to 4 health, so the damage lies between 3 and 4 times that count.
		int alive = TestGame.Enemies.Length, arrived = State.CurrentEnemyCounter - alive;
		float damage = 100 - State.CurrentVillageHealth;
		Assert.True (arrived > 0);
		Assert.InRange (damage, 3 * arrived, 4 * arrived);
		Assert.Equal (alive, State.CurrentNoOfEnemies);

		string hud = game.Look ();
		// The bar shows health divided by 100 with two decimals in the invariant culture, so
		// health 93 reads "0.93".
		Assert.Contains ("[bar] VillageHealth: " + (State.CurrentVillageHealth / 100).ToString ("0.00", System.Globalization.CultureInfo.InvariantCulture), hud);
		Assert.Contains ("[text] Lives: 1", hud);
		Assert.Contains ("[text] SuperPowers: 1", hud);
		State.CurrentScore = 12;
		// The score text picks up a direct change to GameState within 0.1 s.
		Assert.Contains ("[text] Score: 12", game.Do ("wait 0.1").Look ());
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnExitLeaves ()
	{
		TestGame game = TestGame.InRound ().Do ("wait 4", "click Pause");
		// While paused, the time scale is 0, enemies keep their positions and nothing spawns for 3
		// s; the music toggle still works from the pause screen.
		Vector3 [] before = Array.ConvertAll (TestGame.Enemies, e => e.transform.position);
		int spawned = State.CurrentEnemyCounter;
		game.Do ("wait 3");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (before, Array.ConvertAll (TestGame.Enemies, e => e.transform.position));
		Assert.Equal (spawned, State.CurrentEnemyCounter);

		game.Do ("click MusicToggle");
		Assert.False (CustomSoundManager.Instance.isMusicOn);
		game.Do ("click Resume", "wait 2");
		Assert.Equal (1, Time.timeScale);
		// After resume at least one more enemy spawns within 2 s; exiting from pause reaches the
		// main menu with the time scale back at 1.
		Assert.NotEqual (spawned, State.CurrentEnemyCounter);

		game.Do ("click Pause", "click Exit", "wait 0.1");
		Assert.Contains ("== MainMenuScene", game.Look ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ShopFromPauseRechecksSuperPowersOnBack ()
	{
		TestGame game = TestGame.InRound ().Do ("click Pause", "click Shop");
		Assert.NotNull (TestGame.Find (Constants.INAPP_PREFAB_CLONE));
		State.CurrentsuperPower = 0;
		game.Do ("click Back");
		// Going back from the shop re-reads the stored super powers; with one stored, the meter is
		// set full again, from 0 to 100.
		Assert.Equal (100, State.CurrentsuperPower);
	}

	[Fact]
	public void CheatSequenceSwitchesSuperUserAndAWrongTapResetsIt ()
	{
		TestGame game = TestGame.InRound ().Do ("wait 10", "click Pause");
		void Taps (string corner, int n)
		{
			for (int i = 0; i < n; i++) {
				game.Do ("click " + corner);
			}
		}
		// Six left taps and one right tap form a broken start that must reset the count. The full
		// sequence that follows is seven left, seven right, seven left and seven right, and super
		// user turns on only at the end of the last group.
		Taps ("LeftCorner", 6);
		Taps ("RightCorner", 1);
		Taps ("LeftCorner", 7);
		Taps ("RightCorner", 7);
		Taps ("LeftCorner", 7);
		Assert.False (Constants.isSuperUser);
		Taps ("RightCorner", 7);
		Assert.True (Constants.isSuperUser);
		Assert.Equal (100, State.CurrentVillageHealth);
		Assert.Equal (100, State.CurrentsuperPower);
		Assert.Contains ("Cheat Activated :True", game.Look ());
	}

	[Fact]
	public void ContinueSpendsALifeAndRestoresHealth ()
	{
		TestGame game = TestGame.InRound ();
		State.CurrentVillageHealth = 1;
		// Health of 1 means the next arrival empties it; the continue prompt then appears and the
		// enemies stay frozen for 2 s.
		game.WaitForEnemy (e => State.IsHealthEmpty);
		game.Do ("wait 0.1");
		Assert.NotNull (TestGame.Find ("Continue?"));
		Vector3 [] stopped = Array.ConvertAll (TestGame.Enemies, e => e.transform.position);
		game.Do ("wait 2");
		Assert.Equal (stopped, Array.ConvertAll (TestGame.Enemies, e => e.transform.position));

		// Yes spends the only life (1 to 0), refills health to 100 and clears the result-shown
		// flag. With no life left, the next time health empties the round goes straight to the
		// result view.
		game.Do ("click Yes");
		Assert.Equal (0, State.CurrentLiveCounter);
		Assert.Equal (100, State.CurrentVillageHealth);
		Assert.False (State.IsCurrentResulScreenShown);

		State.CurrentVillageHealth = 1;
		game.WaitForEnemy (e => State.IsHealthEmpty);
		game.Do ("wait 0.1");
		Assert.Null (TestGame.Find ("Continue?"));
		Assert.NotNull (TestGame.Find (Constants.RESULT_PREFAB_CLONE));
	}

	[Fact]
	public void NoShowsTheResultViewWhichSavesTheBestAndGoesBack ()
	{
		TestGame game = TestGame.InRound ();
		// A score of 7 set before the round ends becomes the new best, which is shown, saved and
		// flagged as a highest score.
		State.CurrentScore = 7;
		State.CurrentVillageHealth = 1;
		game.WaitForEnemy (e => State.IsHealthEmpty);
		game.Do ("click No");
		string result = game.Look ();
		Assert.Contains ("[text] Score: 7", result);
		Assert.Contains ("[text] BestScore: 7", result);
		Assert.Equal (7, State.HighestScore);
		Assert.True (State.IsHighestScore);

		game.Do ("click Main Menu", "wait 0.1");
		Assert.Contains ("== MainMenuScene", game.Look ());
	}

	[Fact]
	public void VillageHealthStopsAtZero ()
	{
		TestGame game = TestGame.InRound ();
		State.CurrentVillageHealth = 2;
		game.WaitForEnemy (e => State.IsHealthEmpty);
		// Arrivals cost 3 to 4 health, more than the remaining 2, yet health must end at exactly
		// 0.
		Assert.Equal (0, State.CurrentVillageHealth);
	}
}
