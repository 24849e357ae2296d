using UnityEngine;

/// <summary>
/// The shop: prices and counts, the buy buttons, ad removal and its restore button, back.
/// </summary>
public static class ShopPrefabs
{
	public static void Shop (GameObject root)
	{
		InappScreen shop = root.AddComponent<InappScreen> ();
		Builder.Camera (root);
		Builder.Set (shop, "healthDollerCount", Builder.Text (root, "HealthPrice"));
		Builder.Set (shop, "healthCount", Builder.Text (root, "HealthCount"));
		Builder.Button (root, "HealthBuyButton", root, "HealthBuyButton", "Buy Lives");
		Builder.Set (shop, "SPDollerCount", Builder.Text (root, "SPPrice"));
		Builder.Set (shop, "SPCount", Builder.Text (root, "SPCount"));
		Builder.Button (root, "SPBuyButton", root, "SPBuyButton", "Buy Super Powers");
		Builder.Set (shop, "adsRmoveButton", Builder.Button (root, "AdsRemoveButton", root, "AdsBuyButton", "Remove Ads").gameObject);
		Builder.Set (shop, "restoreAdsButton", Builder.Button (root, "RestoreAdsButton", root, "RestoreAdsPurchaseButton", "Restore").gameObject);
		Builder.Button (root, "BackButton", root, "BackButton", "Back");
	}
}
