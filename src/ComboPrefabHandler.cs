/*
 * Pops up a kill-combo banner that scales in from zero, shows the combo count that GameState has
 * built up and removes itself after half a second. Start takes that count, resets the shared
 * counter to zero and adds the count to the score. A combo above 3 adds a shake sound and a device
 * vibration. A random roll can also shake the play screen background and show a blood splatter.
 */
using UnityEngine;

/// <summary>
/// Combo prefab handler.
/// </summary>
public class ComboPrefabHandler : MonoBehaviour {   
    [SerializeField]
    private tk2dTextMesh comboTextMesh;

    [SerializeField]
    private tk2dTextMesh comboCountTextMesh;

    private int comboCount;

    private PlayScreen playScreenObj;

    // Use this for initialization
    private void Awake() {
        playScreenObj = Utils.GetPlayScreen();
    }

    private void Start() {

        gameObject.transform.localScale = Vector3.zero;
        AnimationUtils.ItweenScaleTo(Vector3.one, 0.2f, gameObject,
                                          gameObject, 0, null, null, iTween.EaseType.easeOutBack);

        // Reading the shared count and then zeroing it means each combo is scored once, and the
        // next banner starts from whatever builds up after this one.
        comboCount = GameState.Instance.CurrentComboCount;
        GameState.Instance.CurrentComboCount = 0;
        SetComboText(comboCount);
        Destroy(gameObject, 0.5f);
        GameState.Instance.CurrentScore += comboCount;

        if (comboCount > 3) {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/ScreenShake");
            Handheld.Vibrate();
        }

        int randomNumber = Utils.GetRandomNumber(0, 10);
        if (randomNumber > 5) {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/ScreenShake");
            Handheld.Vibrate();
            iTween.ShakeRotation(playScreenObj.BG, new Vector3(0, 0, 2f), 0.15f, true);
            playScreenObj.ShowBloodSplatter();
        }

        SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/ComboSound");
    }

    // Update is called once per frame
    private void Update() {

    }

    public void SetComboText(int count) {
        comboTextMesh.text = count + "KILL\nCOMBO ";
        comboCountTextMesh.text = "+" + count;
    }
}
