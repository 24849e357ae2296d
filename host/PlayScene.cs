// The play scene as the Unity editor holds it, built with the engine stand-in's calls: the play
// screen's root and every serialized field its scripts read, the enemy paths, the hero's marks
// and the effects. World units: the ground line is at y -450, the village gate between x -150
// and 150, where the paths end.
using UnityEngine;

public static class PlayScene
{
	static readonly (string name, Vector3[] nodes)[] paths = {
		("lTorRunning", new[] { new Vector3 (-1194.753f, -543f), new Vector3 (-600, -500), new Vector3 (-150, -480) }),
		("rTolRunning", new[] { new Vector3 (1167, -440), new Vector3 (600, -460), new Vector3 (150, -480) }),
		("lTorCliffRunning1", new[] { new Vector3 (-1392.8f, 131.3614f), new Vector3 (-900, 131.3614f) }),
		("lTorCliffRunning2", new[] { new Vector3 (-900, 131.3614f), new Vector3 (-820, 200), new Vector3 (-750, -480) }),
		("lTorCliffRunning3", new[] { new Vector3 (-750, -480), new Vector3 (-150, -480) }),
		("rTolCliffRunning1", new[] { new Vector3 (1392.8f, 140), new Vector3 (900, 140) }),
		("rTolCliffRunning2", new[] { new Vector3 (900, 140), new Vector3 (820, 200), new Vector3 (750, -480) }),
		("rTolCliffRunning3", new[] { new Vector3 (750, -480), new Vector3 (150, -480) })
	};

	public static void Build ()
	{
		GameObject camObj = Builder.Camera (null, "Main Camera").gameObject;
		camObj.tag = "MainCamera";

		GameObject root = Builder.Child (null, Constants.PLAY_2DROOT);
		PlayScreen play = root.AddComponent<PlayScreen> ();
		Builder.Set (play, "mainCam", camObj.GetComponent<Camera> ());
		Builder.Set (play, "maintk2dCam", camObj.GetComponent<tk2dCamera> ());

		GameObject bg = Builder.Child (root, Constants.BG_STRING);
		bg.AddComponent<tk2dSprite> ();
		Builder.Set (play, "BG", bg);
		GameObject clouds = Builder.Child (bg, "Clouds");
		clouds.AddComponent<MeshRenderer> ();
		Builder.Set (clouds.AddComponent<UVAnimation> (), "scrollSpeed", 0.0005f);
		Builder.Set (play, "layersParent", Builder.Child (root, "LayersParent"));
		Builder.Set (play, "comboObjParent", Builder.Child (root, "ComboObjParent", 0, 200));

		Builder.Set (play, "runningObjParent", Builder.Add<RunningObjSpawner> (null, Constants.RUNNING_OBJECT_PARENT));
		GameObject pathsObj = Builder.Child (null, "Paths");
		foreach ((string name, Vector3[] nodes) path in paths) {
			iTweenPath itp = Builder.Add<iTweenPath> (pathsObj, path.name);
			itp.pathName = path.name;
			itp.nodes.AddRange (path.nodes);
		}

		PlayerObjectHandler hero = Hero (root);
		Builder.Set (play, "playerObjectHandler", hero);

		EnemySlicer2D slicer = Builder.Add<EnemySlicer2D> (root, "EnemySlicer");
		Builder.Set (slicer, "player", hero);
		Builder.Set (slicer, "playScreen", play);
		Builder.Set (slicer, "cam", camObj.GetComponent<Camera> ());

		// The long-press prompt: its detector sends OnFingerStationary to the play screen.
		GameObject finger = Builder.Child (root, "FingerPressObj", 0, 100);
		Builder.Text (finger, "FingerPressText", "Hold a finger down to unleash the Stickman's Fury!");
		finger.AddComponent<FingerMotionDetector> ().MessageTarget = root;
		Builder.Set (play, "fingerPressObj", finger);
		Builder.Set (play, "sowrdProgressBar", Builder.Add<tk2dUIProgressBar> (root, "SwordMeter", 0, 150));

		GameObject lightning = Builder.Child (root, "Lightning");
		lightning.AddComponent<MeshRenderer> ();
		lightning.AddComponent<LightningBolt> ();
		lightning.SetActive (false);
		Builder.Set (play, "superPowerObj", lightning);
		GameObject explosion = Builder.Child (root, "Explosion");
		explosion.AddComponent<ParticleSystem> ();
		explosion.AddComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;
		explosion.AddComponent<CFX2_AutoRotate> ();
		explosion.SetActive (false);
		Builder.Set (play, "explosionNew", explosion);
		Builder.Set (play, "bloodSplatterItem", Builder.Add<tk2dSprite> (root, "BloodSplatter"));

		Builder.Set (play, "pauseButtonItem", Builder.Button (root, "PauseButton", root, "OnPauseBtnClick", "Pause"));
		Hud (root, play);
	}

	static PlayerObjectHandler Hero (GameObject root)
	{
		PlayerObjectHandler hero = Builder.Add<PlayerObjectHandler> (root, "Player", 0, -450);
		tk2dSpriteAnimator animator = hero.gameObject.AddComponent<tk2dSpriteAnimator> ();
		animator.Library = PlayPrefabs.PlayerClips;
		Builder.Set (hero, "tk2dSpriteAnimator", animator);
		GameObject marks = Builder.Child (root, "PlayerMarks");
		Builder.Set (hero, "leftBorderTrans", Builder.Child (marks, "LeftBorder", -1000, -450).transform);
		Builder.Set (hero, "rightBorderTrans", Builder.Child (marks, "RightBorder", 1000, -450).transform);
		Builder.Set (hero, "leftBorderOtherTrans", Builder.Child (marks, "LeftBorderOther", -1200, -450).transform);
		Builder.Set (hero, "rightBorderOtherTrans", Builder.Child (marks, "RightBorderOther", 1200, -450).transform);
		Builder.Set (hero, "playerDefaultPosTrans", Builder.Child (marks, "PlayerDefaultPos", 0, -450).transform);
		Builder.Set (hero, "playerTopBorderTrans", Builder.Child (marks, "PlayerTopBorder", 0, 300).transform);
		Builder.Set (hero, "teleportPosForSP", new[] {
			Builder.Child (marks, "SPPoint1", -700, -450).transform,
			Builder.Child (marks, "SPPoint2", 0, -150).transform,
			Builder.Child (marks, "SPPoint3", 700, -450).transform
		});
		return hero;
	}

	static void Hud (GameObject root, PlayScreen play)
	{
		HudHandler hud = Builder.Add<HudHandler> (root, "HUD");
		GameObject h = hud.gameObject;
		Builder.Set (hud, "playScreen", play);
		Builder.Set (hud, "healthBar", Builder.Add<tk2dUIProgressBar> (h, "VillageHealth"));
		Builder.Set (hud, "energyBar", Builder.Add<tk2dUIProgressBar> (h, "RageMeter"));
		Builder.Set (hud, "currentScore", Builder.Text (h, "Score"));
		Builder.Set (hud, "healthCounter", Builder.Text (h, "Lives"));
		Builder.Set (hud, "spCounter", Builder.Text (h, "SuperPowers"));
		// The power button is the super-power indicator itself, so the HUD shows it again whenever
		// the meter fills.
		tk2dUIItem power = Builder.Button (h, "PowerButton", root, "OnPowerBtnClick", "Power");
		Builder.Set (play, "superPowerButtonItem", power);
		Builder.Set (hud, "superPowerIndicator", power.gameObject);
	}
}
