/*
 * Shows a short-lived "Critical Strike" banner. On Start it grows from zero to 1.4 times its size,
 * fills in fixed text, removes itself after half a second, and plays a shake sound, a vibration
 * and the combo sound.
 */
using UnityEngine;

public class CriticalStrikePrefabHandler : MonoBehaviour {
    [SerializeField]
    private tk2dTextMesh comboTextMesh;

    [SerializeField]
    private tk2dTextMesh comboCountTextMesh;

    // Use this for initialization
    void Start() {
        gameObject.transform.localScale = Vector3.zero;
        AnimationUtils.ItweenScaleTo(new Vector3(1.4f, 1.4f, 1), 0.2f, gameObject,
                                    gameObject, 0, null, null, iTween.EaseType.easeOutBack, true);

        SetComboText();
        Destroy(gameObject, 0.5f);      
		SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/ScreenShake");
        Handheld.Vibrate();
		SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/ComboSound");
    }

    // Update is called once per frame
    void Update() {

    }

    public void SetComboText() {
        comboTextMesh.text = "Critical\nStrike";
        // It reuses the combo banner's two-mesh layout, so the count line is cleared instead of
        // left showing whatever the prefab holds.
        comboCountTextMesh.text = string.Empty;
    }
}
