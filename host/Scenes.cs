// The scenes as the Unity editor holds them, built with the engine stand-in's calls.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.RegisterScene ("SplashScene", SplashScene);
		Engine.RegisterScene (Constants.MAIN_SCENE, MainMenuScene);
		Engine.RegisterScene (Constants.PLAY_SCENE, PlayScene.Build);
	}

	static void MainCamera ()
	{
		GameObject cam = Builder.Add<Camera> (null, "Main Camera").gameObject;
		cam.tag = "MainCamera";
	}

	static void SplashScene ()
	{
		MainCamera ();
		Builder.Add<SplashPreLoad> (null, "SplashPreLoad");
	}

	static void MainMenuScene ()
	{
		MainCamera ();
		GameObject root = Builder.Child (null, "MainMenu2DUIRoot");
		MainMenuScreen menu = root.AddComponent<MainMenuScreen> ();

		GameObject main = Builder.Child (root, "MainMenuPanel");
		Builder.Button (main, "PlayButton", root, "PlayButtonListner", "Play");
		Builder.Button (main, "SettingsButton", root, "SettingButtonListner", "Settings");
		Builder.Button (main, "InstructionsButton", root, "InstructionsButtonListner", "Instructions");
		Builder.Button (main, "ShopButton", root, "ShopButtonListner", "Shop");
		Builder.Button (main, "LeaderBoardButton", root, "LeaderBoardBtnListner", "Leaderboard");
		Builder.Button (main, "QuitButton", root, "QuitButtonListner", "Quit");

		GameObject difficulty = Builder.Child (root, "DifficultyPanel");
		Builder.Button (difficulty, "EasyButton", root, "EasyButtonListner", "Easy");
		Builder.Button (difficulty, "NormalButton", root, "NormalButtonListner", "Normal");
		Builder.Button (difficulty, "HardButton", root, "HardButtonListner", "Hard");
		Builder.Button (difficulty, "BackButton", root, "BackButtonListner", "Back");

		GameObject settings = Builder.Child (root, "SettingsPanel");
		Builder.Set (menu, "musicToggleBtn", Builder.Toggle (settings, "MusicToggle", root, "OnMusicToggle"));
		Builder.Set (menu, "soundToggleBtn", Builder.Toggle (settings, "SoundToggle", root, "OnSoundToggle"));
		Builder.Button (settings, "BackButton", root, "BackButtonListner", "Back");

		Builder.Set (menu, "mainMenuPanel", main);
		Builder.Set (menu, "difficultyMenuPanel", difficulty);
		Builder.Set (menu, "settingMenuPanel", settings);
	}
}
