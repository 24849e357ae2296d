/*
 * Checks the in-app shop against Billing.AppStore, whose Pay and Own calls decide whether a
 * purchase succeeds and which products already count as owned. Purchases are made from the main
 * menu's shop, and a restart shows what was saved to GameState. Loading tells whether the
 * navigation window is up; it must be gone once a purchase has its answer.
 */
using Billing;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static bool Loading => TestGame.Find (Constants.NAVIGATION_WINDOW_PREFAB_CLONE) != null;

	[Fact]
	public void ShopOpensOnceWithPricesAndCounts ()
	{
		// Clicking Shop twice opens one screen with each price and pack count, showing the
		// remove-ads button but no restore button.
		TestGame game = TestGame.AtMainMenu ().Do ("click Shop", "click Shop");
		string shop = game.Look ();
		Assert.Single (Object.FindObjectsOfType<InappScreen> ());
		Assert.Contains ("[text] HealthPrice: 1.43", shop);
		Assert.Contains ("[text] HealthCount: 10", shop);
		Assert.Contains ("[text] SPPrice: 1.00", shop);
		Assert.Contains ("[text] SPCount: 10", shop);
		Assert.Contains ("[button] AdsRemoveButton", shop);
		Assert.DoesNotContain ("RestoreAdsButton", shop);
	}

	[Fact]
	public void UnpaidPurchasesShowErrorAndGrantNothing ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Shop");
		// Without Pay, every purchase shows an error dialog and grants nothing: lives and super
		// powers stay at 1, and ads are not removed.
		foreach (string buy in new[] { "Buy Lives", "Buy Super Powers", "Remove Ads" }) {
			game.Do ("click " + buy);
			Assert.Contains ("[text] Heading: Error!!!", game.Look ());
			Assert.False (Loading);
			game.Do ("click Ok");
		}
		Assert.Equal (1, GameState.Instance.CurrentLiveCounter);
		Assert.Equal (1, GameState.Instance.CurrentSPCounter);
		Assert.False (GameState.Instance.isAdRmoved);
		Assert.Contains ("[button] AdsRemoveButton", game.Look ());
	}

	[Fact]
	public void PaidPurchasesGrantAndAreSaved ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Shop");
		// With payment allowed, each pack adds 10, so lives and super powers go from 1 to 11 and
		// keep those values after a restart.
		AppStore.Pay (true);
		foreach (var (buy, message) in new[] { ("Buy Lives", "Lives are"), ("Buy Super Powers", "Super powers are"), ("Remove Ads", "Ads has been") }) {
			game.Do ("click " + buy);
			string look = game.Look ();
			Assert.Contains ("[text] Heading: Successful!!!", look);
			Assert.Contains ("[text] Message: " + message, look);
			Assert.False (Loading);
			game.Do ("click Ok");
		}
		Assert.DoesNotContain ("AdsRemoveButton", game.Look ());

		TestGame.AtMainMenu (restart: true);
		Assert.Equal (11, GameState.Instance.CurrentLiveCounter);
		Assert.Equal (11, GameState.Instance.CurrentSPCounter);
		Assert.True (GameState.Instance.isAdRmoved);
	}

	[Fact]
	public void OwnedAdRemovalIsRestoredAtStartAndHiddenInShop ()
	{
		new TestGame ();
		// Ad removal is marked as owned before the restart, so starting again must set isAdRmoved
		// and hide the remove-ads button.
		AppStore.Own (Constants.INAPP_Ads_ID);
		TestGame game = TestGame.AtMainMenu (restart: true);
		Assert.True (GameState.Instance.isAdRmoved);
		Assert.DoesNotContain ("AdsRemoveButton", game.Do ("click Shop").Look ());
	}

	[Fact]
	public void BackClosesShop ()
	{
		TestGame game = TestGame.AtMainMenu ().Do ("click Shop", "click Back");
		Assert.Empty (Object.FindObjectsOfType<InappScreen> ());
		// Back destroys the shop screen, and the main menu's shop button is shown again with no
		// errors logged.
		Assert.Contains ("[button] ShopButton", game.Look ());
		Assert.Equal (0, game.Errors);
	}
}
