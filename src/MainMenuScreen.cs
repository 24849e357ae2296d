/*
 * Main menu screen, set up in BaseScreen's onInitialize. On entry it plays the intro video once,
 * or else shows an ad if one is ready and ads are not removed. It then returns to the main panel
 * and syncs the music and sound toggles. Buttons swap between the main, difficulty and settings
 * panels, and choosing a difficulty stores it in GameState and loads the play scene.
 */
using UnityEngine;

public class MainMenuScreen : BaseScreen {
    [SerializeField]
    private tk2dUIToggleButton musicToggleBtn;
    [SerializeField]
    private tk2dUIToggleButton soundToggleBtn;


    [SerializeField]
    private GameObject mainMenuPanel;

    
    [SerializeField]
    private GameObject difficultyMenuPanel;


    [SerializeField]
    private GameObject settingMenuPanel;


    public override void onInitialize() {
        // The prefs flag is set before the video plays, so the video appears only on the first
        // entry, and no ad is shown on that same entry.
        if (!PlayerPrefsManager.Instance.GetBool("Intro_", false) ) {
		    PlayerPrefsManager.Instance.SetBool("Intro_", true);
		    PlayVdeo();
		} else if(UnityEngine.Advertisements.Advertisement.IsReady() && !GameState.Instance.isAdRmoved) {
			UnityEngine.Advertisements.Advertisement.Show();
		}
		
		SingletonMonoBehaviour<ExtraGameManager>.Instance.ClearMemory();
        BackButtonListner();

        musicToggleBtn.IsOn = SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn;
        soundToggleBtn.IsOn = SingletonMonoBehaviour<CustomSoundManager>.Instance.isSFXOn;
        if (SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn) {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.resumeMusic();
        } else {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.pauseMusic();
        }

        // Undoes the NavigationalWindowManager.ShowWindow call that StartGameListner makes before
        // loading a scene.
        NavigationalWindowManager.HideWindow();
    }

    private void PlayVdeo() {
        // Any input cancels the movie, and it is scaled to fit with its aspect kept, on a black
        // background.
        Handheld.PlayFullScreenMovie("Intro_final.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
    }

    public override void onDestroy() {
    }

    public override void onUpdate() {
    }


    /// <summary>
    /// Shows only the main panel and hides the difficulty and settings panels.
    /// </summary>
    private void BackButtonListner() {
        mainMenuPanel.SetActive(true);
        difficultyMenuPanel.SetActive(false);
        settingMenuPanel.SetActive(false);
    }

    #region Button Listeners
    void PlayButtonListner() {
        mainMenuPanel.SetActive(false);
        difficultyMenuPanel.SetActive(true);
    }

    private void StartGameListner() {
        NavigationalWindowManager.ShowWindow();
        Utils.LoadSceneForcefully(Constants.SceneName.PlayScene.ToString());
    }

    void QuitButtonListner() {
        SingletonMonoBehaviour<ExtraGameManager>.Instance.ShowQuitDialog();
    }

    private void SettingButtonListner() {
        mainMenuPanel.SetActive(false);
        settingMenuPanel.SetActive(true);
    }

    void ShopButtonListner() {
        // Created through CreateGameObjectIfNotExist under its clone name, at the far-off position
        // (5000, 5000, 10000).
        Utils.CreateGameObjectIfNotExist("Prefabs/Inapp2DUIRootUpdated", "Inapp2DUIRootUpdated(Clone)", new Vector3(5000, 5000, 10000), null);
    }

    void InstructionsButtonListner() {
        Utils.CreateGameObjectIfNotExist("Prefabs/Help2DUIRoot", "Help2DUIRoot(Clone)", Vector3.zero, null);
    }

	private void LeaderBoardBtnListner() {
		Utils.CreateGameObject ("Prefabs/FreindsUIRoot", new Vector3 (14000, 14000, 14000));

	}

	/// <summary>
	/// Copies the toggle into the sound manager, then pauses or resumes music to match. The
	/// sound-effects toggle only stores its flag.
	/// </summary>
	void OnMusicToggle() {
        SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn = musicToggleBtn.IsOn;
        if (SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn) {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.resumeMusic();
        } else {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.pauseMusic();
        }
    }

    void OnSoundToggle() {
        SingletonMonoBehaviour<CustomSoundManager>.Instance.isSFXOn = soundToggleBtn.IsOn;
    }

	/// <summary>
	/// Each difficulty button stores its level in GameState before StartGameListner loads the play
	/// scene.
	/// </summary>
	private void EasyButtonListner() {
		GameState.Instance.CurrentGameDifficulty = Constants.GameDifficulty.Easy;
		StartGameListner ();
	}

	private void NormalButtonListner() {
		GameState.Instance.CurrentGameDifficulty = Constants.GameDifficulty.Normal;
		StartGameListner ();
	}

	private void HardButtonListner() {
		GameState.Instance.CurrentGameDifficulty = Constants.GameDifficulty.Hard;
		StartGameListner ();
	}
    #endregion
}
