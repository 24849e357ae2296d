/*
 * In-app purchase panel: on start it fills price and award labels from Constants and hides the
 * ad-removal button once ads are already removed. Each buy button hands a product id to IAPManager
 * together with purchaseDelegate, which on success credits the matching value in GameState, shows
 * a confirmation and hides the loading window; on failure it only shows an error dialog.
 */
using UnityEngine;
using SolroRio;
using JsonFx.Json;

public class InappScreen : MonoBehaviour{
	[SerializeField]
	private tk2dTextMesh healthDollerCount;
	[SerializeField]
	private tk2dTextMesh healthCount;
	[SerializeField]
	private tk2dTextMesh SPDollerCount;
	[SerializeField]
	private tk2dTextMesh SPCount;

	[SerializeField]
	private GameObject adsRmoveButton;
	[SerializeField]
	private GameObject restoreAdsButton;

	private GameState currentGameState;

	void Start(){
		currentGameState = GameState.Instance;

		healthDollerCount.text = Constants.HEALTH_DOLLAR_PRICE;
		healthCount.text = Constants.HEALTH_INAPP_AWARD.ToString();
		SPDollerCount.text = Constants.SP_DOLLAR_PRICE;
		SPCount.text = Constants.SP_INAPP_AWARD.ToString();
		// The restore button starts hidden on every start, whatever the ad status.
		restoreAdsButton.SetActive (false);

		if (GameState.Instance.isAdRmoved) {
			adsRmoveButton.SetActive (false);
			restoreAdsButton.SetActive (false);
		}
	}

	void Update(){
	}


	void BackButton(){
		Destroy (this.gameObject);
		// Closing asks the play screen, when one exists, to recheck its super power count, since a
		// purchase here may have changed it.
		if (Utils.GetPlayScreen () != null) {
			Utils.GetPlayScreen ().CheckSuperPowerCount ();
		}
	}

	void HealthBuyButton(){
		PurchaseItem ("buylive001");
	}

	void SPBuyButton(){
		PurchaseItem ("buysp001");
	}

	void AdsBuyButton(){
		SingletonMonoBehaviour<IAPManager>.Instance.PurchaseNonConsumeableItem ("buyads001", purchaseDelegate);
	}

	public void RestoreAdsPurchaseButton(){
		SingletonMonoBehaviour<IAPManager>.Instance.RestoreCompletedTransaction ();
	}

	public void PurchaseItem(string itemToBePurchased){
		SingletonMonoBehaviour<IAPManager>.Instance.PurchaseItem (itemToBePurchased, purchaseDelegate);
	}

	public void purchaseDelegate(string productId, bool success){
		if(!success){
			DialogManager.Show("Error!!!", "Kindly check your internet or account settings", string.Empty);
		}else{
			switch (productId) {
			case "buylive001":
				// Adds 10 through the setter, which also saves the new count to PlayerPrefs.
				currentGameState.CurrentLiveCounter += 10;
				DialogManager.Show ("Successful!!!", "Lives are successfully Purchased.", string.Empty);
				break;
			case "buysp001":
				currentGameState.CurrentSPCounter += 10;
				DialogManager.Show ("Successful!!!", "Super powers are successfully Purchased.", string.Empty);
				break;
			case "buyads001":
				GameState.Instance.isAdRmoved = true;
				adsRmoveButton.SetActive (false);
				DialogManager.Show ("Successful!!!", "Ads has been successfully Removed.", string.Empty);
				break;
			}
			NavigationalWindowManager.HideLoadingWindow ();
		}
	}

}
