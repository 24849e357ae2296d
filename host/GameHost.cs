// Runs the game on the engine stand-in: registers the Resources and scenes, starts at the splash,
// runs frames and turns typed commands into input; `look` prints what is on screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class GameHost
{
	public const float FrameTime = 0.02f;

	public bool HasQuit => Engine.QuitRequested;

	public void Start ()
	{
		Engine.Reset ();
		GameResources.Register ();
		Scenes.Register ();
		Engine.LoadScene ("SplashScene");
		Frame ();
	}

	public void Frame () => Engine.Frame (FrameTime);

	public void Wait (float seconds)
	{
		for (float t = 0; t < seconds - FrameTime / 2 && !HasQuit; t += FrameTime) {
			Frame ();
		}
	}

	/// <summary>Runs one typed command; false when it is not known.</summary>
	public bool Run (string line)
	{
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) {
			return true;
		}
		float F (int i) => float.Parse (a [i], CultureInfo.InvariantCulture);
		switch (a [0]) {
		case "look":
			Debug.Output.Write (Look ());
			return true;
		case "click" when a.Length > 1:
			return Click (string.Join (" ", a.Skip (1)));
		case "tap" when a.Length == 3:
			Press (new Vector3 (F (1), F (2)), FrameTime);
			return true;
		case "hold" when a.Length == 4:
			Press (new Vector3 (F (1), F (2)), F (3));
			return true;
		case "swipe" when a.Length == 5:
			Swipe (new Vector3 (F (1), F (2)), new Vector3 (F (3), F (4)));
			return true;
		case "key" when a.Length == 2 && Enum.TryParse (a [1], true, out KeyCode key):
			Input.PressKey (key);
			Frame ();
			return true;
		case "wait" when a.Length == 2:
			Wait (F (1));
			return true;
		}
		Debug.Log ("Commands: look | click NAME | tap X Y | swipe X1 Y1 X2 Y2 | hold X Y SECONDS | key NAME | wait SECONDS");
		return false;
	}

	/// <summary>Clicks the newest active button whose name or label is NAME.</summary>
	public bool Click (string name)
	{
		Frame ();	// as in Unity, objects made last frame have started before input reaches them
		tk2dUIItem item = Engine.Objects.Where (g => g.activeInHierarchy).Reverse ()
			.Select (g => g.GetComponent<tk2dUIItem> ())
			.FirstOrDefault (i => i != null && i.enabled && (Matches (i.gameObject.name, name) || Matches (Label (i), name)));
		if (item == null) {
			Debug.Log ("No button " + name);
			return false;
		}
		item.SimulateClick ();
		Frame ();
		return true;
	}

	static bool Matches (string a, string b) => a != null && string.Equals (a.Trim (), b.Trim (), StringComparison.OrdinalIgnoreCase);

	static string Label (tk2dUIItem item) => item.GetComponentInChildren<tk2dTextMesh> (true)?.text;

	public void Press (Vector3 at, float seconds)
	{
		Input.PointerDown (at);
		Wait (seconds);
		Input.PointerUp (at);
		Frame ();
	}

	public void Swipe (Vector3 from, Vector3 to)
	{
		Input.PointerDown (from);
		Frame ();
		for (int i = 1; i <= 4; i++) {
			Input.PointerMove (Vector3.Lerp (from, to, i / 4f));
			Frame ();
		}
		Input.PointerUp (to);
		Frame ();
	}

	/// <summary>What is on screen: texts, buttons and toggles, bars, enemies and the hero.</summary>
	public string Look ()
	{
		var s = new System.Text.StringBuilder ();
		s.AppendLine ("== " + Application.loadedLevelName + (Time.timeScale != 1 ? " (time x" + Time.timeScale + ")" : ""));
		foreach (GameObject g in Engine.Objects.Where (g => g.activeInHierarchy)) {
			if (g.GetComponent<tk2dUIToggleButton> () is tk2dUIToggleButton toggle) {
				s.AppendLine ("[toggle] " + g.name + ": " + (toggle.IsOn ? "on" : "off"));
			} else if (g.GetComponent<tk2dUIItem> () is tk2dUIItem item) {
				s.AppendLine ("[button] " + g.name + (Label (item) is string l && l.Trim () != g.name ? " \"" + l.Trim () + "\"" : ""));
			} else if (g.GetComponent<tk2dTextMesh> () is tk2dTextMesh text && text.text != "" && g.transform.parent?.GetComponent<tk2dUIItem> () == null) {
				s.AppendLine ("[text] " + g.name + ": " + text.text.Replace ("\n", " / "));
			}
			if (g.GetComponent<tk2dUIProgressBar> () is tk2dUIProgressBar bar) {
				s.AppendLine ("[bar] " + g.name + ": " + bar.Value.ToString ("0.00", CultureInfo.InvariantCulture));
			}
			if (g.GetComponent<EnemyObjectHandler> () is EnemyObjectHandler enemy) {
				s.AppendLine ("[enemy] " + g.name + " at " + g.transform.position + (enemy.IsDying ? " dying" : ""));
			}
			if (g.GetComponent<PlayerObjectHandler> () is PlayerObjectHandler hero) {
				s.AppendLine ("[hero] at " + g.transform.position + " " + hero.GetComponent<tk2dSpriteAnimator> ()?.CurrentClip?.name);
			}
		}
		return s.ToString ();
	}
}
