/*
 * Copies GameState onto the HUD every frame: lives, super-power charges, health and energy bars,
 * and score. When the meter reaches 100 while the finger prompt is hidden, it shows the prompt and
 * the indicator, adds a charge if none are left, and asks the play screen to recheck the count.
 * The indicator hides again once the meter drops below 100.
 */
using UnityEngine;

public class HudHandler : MonoBehaviour {
	[SerializeField]
	private tk2dUIProgressBar healthBar;

	[SerializeField]
	private tk2dUIProgressBar energyBar;

	[SerializeField]
	private tk2dTextMesh currentScore;

	[SerializeField]
	private tk2dTextMesh spCounter;
	[SerializeField]
	private tk2dTextMesh healthCounter;

	[SerializeField]
	private PlayScreen playScreen;

	[SerializeField]
	private GameObject superPowerIndicator;
	private GameState currentState;

	private void Awake(){
		currentState = GameState.Instance;
	}

	// Use this for initialization
	private void Start () {
		healthBar.Value = 100f;
		// A round starts with a full meter unless the player has no super-power charges left.
		currentState.CurrentsuperPower = currentState.IsSPCounterEmpty ? 0 : 100;
		energyBar.Value = currentState.IsSPCounterEmpty ? 0 : 1;
		currentScore.text = "0";
	}
	
	// Update is called once per frame
	private void Update () {
		healthCounter.text = currentState.CurrentLiveCounter.ToString();
		spCounter.text = currentState.CurrentSPCounter.ToString ();
		// Health and meter are kept on a 0–100 scale and divided by 100 for the 0–1 bars; for
		// example, health 65 shows 0.65.
		healthBar.Value = currentState.CurrentVillageHealth/ 100f;
		energyBar.Value = currentState.CurrentsuperPower / 100f;
		currentScore.text = currentState.CurrentScore.ToString ();

		if (!playScreen.FingerPressObj.activeSelf && currentState.CurrentsuperPower >= 100) {
            playScreen.FingerPressObj.SetActive(true);
            superPowerIndicator.SetActive(true);
            if(currentState.IsSPCounterEmpty) {
                currentState.CurrentSPCounter++;
            }

            if(Utils.GetPlayScreen() != null ) {
                Utils.GetPlayScreen().CheckSuperPowerCount();
            }
        } else if(currentState.CurrentsuperPower < 100 && superPowerIndicator.activeSelf) {
            superPowerIndicator.SetActive(false);
        }
	}
}
