using System;
using Billing;
using UnityEngine;

/// <summary>
/// In-app purchases through the store's billing plug-in. The loading window shows while the store
/// answers; a failed purchase hides it here, a successful one in the caller's callback.
/// </summary>
public class IAPManager : SingletonMonoBehaviour<IAPManager>
{
	public void InitIAP (string publicKey)
	{
		AppStore.Init (publicKey);
	}

	public void GetIAPProducts ()
	{
		string[] products = AppStore.QueryProducts (Constants.INAPP_LIVE_ID, Constants.INAPP_SP_ID, Constants.INAPP_Ads_ID);
		Debug.Log ("IAP products: " + string.Join (", ", products));
	}

	public void RestoreCompletedTransaction ()
	{
		if (AppStore.IsOwned (Constants.INAPP_Ads_ID)) {
			GameState.Instance.isAdRmoved = true;
		}
	}

	public void PurchaseItem (string productId, Action<string, bool> callback)
	{
		Purchase (productId, true, callback);
	}

	public void PurchaseNonConsumeableItem (string productId, Action<string, bool> callback)
	{
		Purchase (productId, false, callback);
	}

	private void Purchase (string productId, bool consumable, Action<string, bool> callback)
	{
		NavigationalWindowManager.ShowLoadingWindow ();
		AppStore.Purchase (productId, consumable, delegate (string id, bool success) {
			if (!success) {
				NavigationalWindowManager.HideLoadingWindow ();
			}
			callback (id, success);
		});
	}
}
