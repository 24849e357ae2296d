/*
 * Pause overlay. onInitialize pauses the game and syncs the music and sound toggles, onDestroy
 * unpauses and restores normal game speed, and Resume just destroys the overlay. Two hidden
 * buttons are also counted as a press sequence that toggles super-user mode.
 */
using UnityEngine;

public class PauseScreen : BaseScreen {
    [SerializeField]
    private tk2dUIItem resumeBtn;

    [SerializeField]
    private tk2dUIItem exitBtn;

    [SerializeField]
    private tk2dUIToggleButton musicToggleBtn;

    [SerializeField]
    private tk2dUIToggleButton soundToggleBtn;

    /// <summary>
    /// Left and right press counts for the hidden sequence, plus the number of completed rounds;
    /// ResetCombo clears all three.
    /// </summary>
    private int lBClicked = 0;
    private int rBClicked = 0;
    private int comboCount = 0;

    public override void onInitialize() {
		Utils.PauseGame(true);
        musicToggleBtn.IsOn = SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn;
        soundToggleBtn.IsOn = SingletonMonoBehaviour<CustomSoundManager>.Instance.isSFXOn;

        if (SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn) {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.resumeMusic();
        } else {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.pauseMusic();
        }
    }

    public override void onDestroy() {
		Utils.PauseGame(false);
        SingletonMonoBehaviour<ExtraGameManager>.Instance.SetGameNormalSpeed();
    }

    public override void onUpdate() {
    }

    void ShopButtonListner() {
        Utils.CreateGameObjectIfNotExist("Prefabs/Inapp2DUIRootUpdated", "Inapp2DUIRootUpdated(Clone)", new Vector3(5000, 5000, 10000), null);
    }

    void ResumeBtnListner() {
        Destroy(gameObject);
    }

    void ExitBtnListner() {
        Utils.LoadSceneForcefully(Constants.SceneName.MainMenuScene.ToString());
    }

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

    private void OnLeftButtonClicked() {
        lBClicked++;
        Debug.Log("OnLeftButtonClicked :" + lBClicked);
    }

    /// <summary>
    /// Seven left presses followed by seven right presses completes one round and clears both press
    /// counts. The second round flips Constants.isSuperUser, sets health and super power to 100,
    /// shows a dialog and resets. A right press when the left count is not exactly 7, or an eighth
    /// right press, resets everything. For example, L×7 R×7 L×7 R×7 toggles the mode, but L×8 then
    /// R resets it.
    /// </summary>
    private void OnRightButtonClicked() {
        rBClicked++;
        Debug.Log("OnRightButtonClicked :" + rBClicked);
        if (lBClicked == 7 && rBClicked <= 7) {
            if (rBClicked == 7) {
                lBClicked = 0;
                rBClicked = 0;
                comboCount++;
                Debug.Log("comboCount :" + comboCount);
            }
            if (comboCount == 2) {
                Constants.isSuperUser = !Constants.isSuperUser;
                GameState.Instance.CurrentVillageHealth = 100;
                GameState.Instance.CurrentsuperPower = 100;

                Debug.Log("Cheat Activated :" + Constants.isSuperUser);
                DialogManager.Show("", "Cheat Activated :" + Constants.isSuperUser, "");
                ResetCombo();
            }
        } else {
            ResetCombo();
        }
    }

    private void ResetCombo() {
        lBClicked = 0;
        rBClicked = 0;
        comboCount = 0;
    }
}
