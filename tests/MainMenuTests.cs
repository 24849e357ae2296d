/*
 * Checks the main menu's panel switching, the first-start intro movie and start-up ads, sound
 * settings kept across restarts, the instructions screen, the quit dialog and the generic dialog.
 * TestGame.AtMainMenu with restart: true starts the game again over the saved preferences, which
 * is how the tests check what persists. Active tells whether a named object is in the scene;
 * GameObject.Find only returns active objects, so hidden panels count as absent.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MainMenuTests
{
	static bool Active (string name) => GameObject.Find (name) != null;

	[Fact]
	public void PanelsSwitchAndBackReturnsToMain ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Play");
		Assert.True (Active ("DifficultyPanel"));
		Assert.False (Active ("MainMenuPanel"));
		game.Do ("click Back", "click Settings");
		Assert.True (Active ("SettingsPanel"));
		game.Do ("click Back");
		Assert.True (Active ("MainMenuPanel"));
		Assert.False (Active ("SettingsPanel") || Active ("DifficultyPanel"));
	}

	[Fact]
	public void IntroPlaysOnFirstStartThenAnAdUnlessAdsAreRemoved ()
	{
		TestGame.AtMainMenu ();
		// The first start plays the intro once and records it in the "Intro_" preference. A
		// restart then plays no movie and shows one ad instead, and with isAdRmoved set, a further
		// restart shows no more ads.
		Assert.Equal (new[] { "Intro_final.mp4" }, Handheld.MoviesPlayed);
		Assert.True (PlayerPrefsManager.Instance.GetBool ("Intro_", false));

		int ads = Advertisement.Shown;
		TestGame.AtMainMenu (restart: true);
		Assert.Empty (Handheld.MoviesPlayed);
		Assert.Equal (ads + 1, Advertisement.Shown);

		GameState.Instance.isAdRmoved = true;
		TestGame.AtMainMenu (restart: true);
		Assert.Equal (ads + 1, Advertisement.Shown);
	}

	[Fact]
	public void SoundSettingsAreKeptAcrossRestarts ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Settings", "click MusicToggle", "click SoundToggle");
		Assert.False (CustomSoundManager.Instance.isMusicOn);
		Assert.False (CustomSoundManager.Instance.isSFXOn);
		// With both toggles off the music source is stopped, and changing the volume, even from 0
		// back up to 0.5, must not start it again.
		Assert.False (CustomSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);
		CustomSoundManager.Instance.setMusicVolume (0);
		CustomSoundManager.Instance.setMusicVolume (0.5f);
		Assert.False (CustomSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);

		game = TestGame.AtMainMenu (restart: true).Do ("click Settings");
		Assert.Contains ("[toggle] MusicToggle: off", game.Look ());
		Assert.Contains ("[toggle] SoundToggle: off", game.Look ());
		// The off states are reloaded after the restart, and the music stays silent until its
		// toggle turns it back on.
		Assert.False (CustomSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);

		game.Do ("click MusicToggle");
		Assert.True (CustomSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);

		// Music handed to a source that has no clip yet.
		AudioClip music = Resources.Load<AudioClip> ("Sounds/BgSound");
		// The clip overload and the file-name overload are each checked on a new source of their
		// own.
		AudioSource fresh = new GameObject ("Fresh").AddComponent<AudioSource> ();
		CustomSoundManager.Instance.playBackGroundMusicWithClip (music, fresh);
		Assert.True (fresh.isPlaying);
		fresh = new GameObject ("Fresh").AddComponent<AudioSource> ();
		CustomSoundManager.Instance.playBackGroundMusicWithFileName ("Sounds/BgSound", fresh);
		Assert.True (fresh.isPlaying);
	}

	[Fact]
	public void InstructionsOpenOnceAndClose ()
	{
		// Clicking twice must still leave only one help screen open.
		TestGame game = TestGame.AtMainMenu ().Do ("click Instructions", "click Instructions");
		Assert.Single (Object.FindObjectsOfType<HelpScreenHandler> ());
		Assert.Contains (Constants.INSTRUCTION_HEADING_TEXT, game.Look ());
		game.Do ("click Close");
		Assert.Empty (Object.FindObjectsOfType<HelpScreenHandler> ());
	}

	[Fact]
	public void QuitDialogPausesAndNoResumesEscapeTogglesYesQuits ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Quit");
		Assert.True (Active ("Quit!!!"));
		// The quit dialog sets the time scale to 0 and No restores it to 1. Escape opens and
		// closes the dialog the same way, and Yes makes the host quit.
		Assert.Equal (0, Time.timeScale);
		game.Do ("click No");
		Assert.False (Active ("Quit!!!"));
		Assert.Equal (1, Time.timeScale);

		game.Do ("key Escape");
		Assert.True (Active ("Quit!!!"));
		game.Do ("key Escape");
		Assert.False (Active ("Quit!!!"));
		Assert.Equal (1, Time.timeScale);

		game.Do ("key Escape", "click Yes");
		Assert.True (game.Host.HasQuit);
	}

	[Fact]
	public void DialogHidesButtonsWithoutTextAndClosesWithoutCallback ()
	{
		TestGame game = TestGame.AtMainMenu ();
		// With these three texts, only the middle button shows; Ok must close the dialog without a
		// callback and without logged errors.
		DialogManager.Show ("Heading", "Message", "Note");
		game.Do ("wait 0.1");
		Assert.True (Active ("MiddleButton"));
		Assert.False (Active ("LeftButton") || Active ("RightButton"));
		game.Do ("click Ok");
		Assert.False (Active ("Note"));
		Assert.Equal (0, game.Errors);
	}
}
