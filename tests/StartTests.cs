/*
 * Checks start-up from the splash scene into the main menu, and notification popups stacking and
 * then vanishing over the menu.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashLoadsStateAndReachesMainMenu ()
	{
		TestGame game = new TestGame ();
		// Two seconds in, the splash is still up, yet the saved state, Facebook initialisation and
		// the billing public key are already set. By nine seconds the main menu is shown, the
		// music has a clip and no navigation prefab remains.
		game.Do ("wait 2");
		string splash = game.Look ();
		Assert.Contains ("== SplashScene", splash);
		Assert.Contains ("[bar] ProgressBar", splash);
		Assert.Equal (1, GameState.Instance.CurrentLiveCounter);
		Assert.Equal (1, GameState.Instance.CurrentSPCounter);
		Assert.True (Facebook.Unity.FB.IsInitialized);
		Assert.Equal (Constants.INAPP_PUBLIC_KEY, Billing.AppStore.PublicKey);

		game.Do ("wait 7");
		string menu = game.Look ();
		Assert.Contains ("== MainMenuScene", menu);
		Assert.Contains ("[button] PlayButton", menu);
		Assert.Null (GameObject.Find (Constants.NAVIGATION_PREFAB_CLONE));
		Assert.NotNull (CustomSoundManager.Instance.GetComponent<AudioSource> ().clip);
		Assert.Equal (0, game.Errors);
	}

	[Fact]
	public void NotificationsStackAndGoAway ()
	{
		TestGame game = TestGame.AtMainMenu ();
		Utils.ShowNotification ("first");
		Utils.ShowNotification ("second");
		game.Do ("wait 0.1");
		Assert.Contains ("[text] NotificationText: first", game.Look ());
		Assert.Contains ("[text] NotificationText: second", game.Look ());
		NotificationPrefabHandler[] shown = Object.FindObjectsOfType<NotificationPrefabHandler> ();
		// Two notifications shown together stack, with one text at local y 0 and the other at 3,
		// and both are gone within 4 s.
		Assert.Equal (new[] { 0f, 3f }, System.Array.ConvertAll (shown, n => n.GetComponentInChildren<tk2dTextMesh> ().transform.localPosition.y));
		game.Do ("wait 4");
		Assert.Empty (Object.FindObjectsOfType<NotificationPrefabHandler> ());
	}
}
