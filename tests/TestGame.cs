using System;
using System.IO;
using System.Reflection;
using Billing;
using Facebook.Unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The game run through the host from the splash, as a player would, on a fresh engine and fresh
/// PlayerPrefs (or the last game's PlayerPrefs, for a restart).
/// </summary>
public class TestGame
{
	static readonly string prefsFile = Path.Combine (Path.GetTempPath (), "lsw-test-prefs-" + Environment.ProcessId + ".txt");
	readonly StringWriter output = new StringWriter ();
	public readonly GameHost Host = new GameHost ();

	public TestGame (bool restart = false)
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefsFile);
		if (!restart) {
			File.Delete (prefsFile);
			FacebookStandIn.Reset ();
			AppStore.Reset ();
		}
		typeof (GameState).GetField ("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, null);
		Constants.isSuperUser = false;
		// The game's own rolls, seeded so each run of a test meets the same enemies.
		typeof (Utils).GetField ("rnd", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, new System.Random (7));
		Debug.Output = output;
		Host.Start ();
	}

	public string Output => output.ToString ();
	public int Errors => Debug.ErrorCount;

	public TestGame Do (params string[] commands)
	{
		foreach (string c in commands) {
			Assert.True (Host.Run (c), c);
		}
		return this;
	}

	public string Look () => Host.Look ();

	public static TestGame AtMainMenu (bool restart = false) => new TestGame (restart).Do ("wait 9");

	public static TestGame InRound (string difficulty = "Easy") => AtMainMenu ().Do ("click Play", "click " + difficulty, "wait 0.1");

	public static EnemyObjectHandler[] Enemies => UnityEngine.Object.FindObjectsOfType<EnemyObjectHandler> ();

	/// <summary>An enemy that one hit kills: a sword enemy (scaled 1.2) takes the first hit.</summary>
	public static bool Plain (EnemyObjectHandler e) => e.transform.localScale.x < 1.2f;

	/// <summary>Lets the round run until a plain enemy fits, at most a minute.</summary>
	public EnemyObjectHandler WaitForEnemy (Func<EnemyObjectHandler, bool> fits)
	{
		for (int i = 0; i < 600; i++) {
			EnemyObjectHandler enemy = Array.Find (Enemies, e => !e.IsDying && Plain (e) && fits (e));
			if (enemy != null) {
				return enemy;
			}
			Do ("wait 0.1");
		}
		throw new Xunit.Sdk.XunitException ("no such enemy");
	}

	public static GameObject Find (string name) => GameObject.Find (name);
	public static T Find<T> (string name) where T : Component => GameObject.Find (name)?.GetComponent<T> ();
}
