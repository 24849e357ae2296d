using UnityEngine;

/// <summary>
/// The round's prefabs: the enemy, the pause and result views, and the combat and super-power
/// effects.
/// </summary>
public static class PlayPrefabs
{
	private static tk2dSpriteAnimation playerClips, enemyClips;

	public static tk2dSpriteAnimation PlayerClips {
		get { return playerClips ?? (playerClips = Clips.Player ()); }
	}

	public static void Enemy (GameObject root)
	{
		EnemyObjectHandler enemy = root.AddComponent<EnemyObjectHandler> ();
		tk2dSpriteAnimator animator = root.AddComponent<tk2dSpriteAnimator> ();
		animator.Library = enemyClips ?? (enemyClips = Clips.Enemy ());
		Builder.Set (enemy, "tk2dSpriteAnimator", animator);
		Builder.Set (enemy, "animatorObj", root.AddComponent<Animator> ());
		Builder.Set (enemy, "objColliders", new[] {
			Part (root, Constants.ENEMY_HEAD_TAG, 85, 50),
			Part (root, Constants.ENEMY_BODY_TAG, 20, 80),
			Part (root, Constants.ENEMY_LEG_TAG, -45, 50)
		});
		// Blood particles remove themselves when played out, and then their empty holder.
		GameObject blood = Builder.Child (root, "BloodSplater");
		blood.AddComponent<CFX_AutodestructWhenNoChildren> ();
		Builder.Child (blood, "BloodParticles").AddComponent<ParticleSystem> ().gameObject.AddComponent<CFX_AutoDestructShuriken> ();
		blood.SetActive (false);
		Builder.Set (enemy, "bloodSplater", blood);
	}

	private static BoxCollider2D Part (GameObject root, string tag, float y, float height)
	{
		BoxCollider2D part = Builder.Add<BoxCollider2D> (root, tag);
		part.gameObject.tag = tag;
		part.offset = new Vector2 (0, y);
		part.size = new Vector2 (70, height);
		return part;
	}

	public static void Pause (GameObject root)
	{
		PauseScreen pause = root.AddComponent<PauseScreen> ();
		Builder.Camera (root);
		Builder.Text (root, "Heading", "Paused");
		Builder.Set (pause, "resumeBtn", Builder.Button (root, "ResumeButton", root, "ResumeBtnListner", "Resume"));
		Builder.Set (pause, "exitBtn", Builder.Button (root, "ExitButton", root, "ExitBtnListner", "Exit"));
		Builder.Button (root, "ShopButton", root, "ShopButtonListner", "Shop");
		Builder.Set (pause, "musicToggleBtn", Builder.Toggle (root, "MusicToggle", root, "OnMusicToggle"));
		Builder.Set (pause, "soundToggleBtn", Builder.Toggle (root, "SoundToggle", root, "OnSoundToggle"));
		// The hidden corners of the cheat sequence, blank.
		Builder.Button (root, "LeftCorner", root, "OnLeftButtonClicked", "");
		Builder.Button (root, "RightCorner", root, "OnRightButtonClicked", "");
	}

	public static void Result (GameObject root)
	{
		ResultScreen result = root.AddComponent<ResultScreen> ();
		Builder.Camera (root);
		Builder.Text (root, "Heading", "Village Lost");
		Builder.Text (root, "ScoreLabel", "Score");
		Builder.Set (result, "scoreText", Builder.Text (root, "Score"));
		Builder.Text (root, "BestScoreLabel", "Best");
		Builder.Set (result, "bestScoreText", Builder.Text (root, "BestScore"));
		Builder.Button (root, "MainMenuButton", root, "MainMenuBtnListner", "Main Menu");
	}

	public static void Combo (GameObject root)
	{
		ComboPrefabHandler combo = root.AddComponent<ComboPrefabHandler> ();
		Builder.Set (combo, "comboTextMesh", Builder.Text (root, "ComboText"));
		Builder.Set (combo, "comboCountTextMesh", Builder.Text (root, "ComboCount"));
	}

	public static void CriticalStrike (GameObject root)
	{
		CriticalStrikePrefabHandler critical = root.AddComponent<CriticalStrikePrefabHandler> ();
		Builder.Set (critical, "comboTextMesh", Builder.Text (root, "CriticalText"));
		Builder.Set (critical, "comboCountTextMesh", Builder.Text (root, "CriticalCount"));
	}

	public static void TeleportEffect (GameObject root)
	{
		root.AddComponent<tk2dSprite> ();
		root.AddComponent<TeleportEffectHandler> ();
	}

	public static void SuperPowerPlayer (GameObject root)
	{
		SPAnimHandler sp = root.AddComponent<SPAnimHandler> ();
		tk2dSpriteAnimator animator = root.AddComponent<tk2dSpriteAnimator> ();
		animator.Library = PlayerClips;
		Builder.Set (sp, "tk2dSpriteAnimator", animator);
		GameObject spark = Builder.Child (root, "Spark");
		spark.AddComponent<MeshRenderer> ();
		spark.AddComponent<SparkDecHandler> ();
		spark.SetActive (false);
		Builder.Set (sp, "sparkObj", spark);
	}
}
