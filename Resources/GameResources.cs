using UnityEngine;

/// <summary>
/// Registers what the code loads by path from Resources: the prefabs, placeholder sound clips and
/// placeholder sprite-animation clips.
/// </summary>
public static class GameResources
{
	private static readonly string[] sounds = {
		"BgSound", "SwordSlicingSound", "gunSound", "equip", "idle", "kill1", "kill2", "kill3", "kill4", "ComboSound",
		"ScreenShake", "teleport", "bombLaunch", "bombhit", "SuperPowerSound", "PurakTeleport"
	};

	public static void Register ()
	{
		foreach (string sound in sounds) {
			Resources.Register ("Sounds/" + sound, Builder.Sound (sound));
		}
		Resources.RegisterPrefab (Constants.SPLASH_PREFAB_PATH, MenuPrefabs.SplashScreen);
		Resources.RegisterPrefab (Constants.NAVIGATION_PREFAB_PATH, root => MenuPrefabs.Window (root, "Please wait..."));
		Resources.RegisterPrefab (Constants.NAVIGATION_LOADING_PREFAB_PATH, root => MenuPrefabs.Window (root, "Loading..."));
		Resources.RegisterPrefab (Constants.NOTIFICATION_PREFAB_PATH, MenuPrefabs.Notification);
		Resources.RegisterPrefab (Constants.HELP_PREFAB_PATH, MenuPrefabs.Help);
		Resources.RegisterPrefab (Constants.ALERT_DIALOG_PREFAB_PATH, MenuPrefabs.AlertDialog);
		Resources.RegisterPrefab (Constants.ENEMY_PREFAB_PATH, PlayPrefabs.Enemy);
		Resources.RegisterPrefab (Constants.PUASE_PREFAB_PATH, PlayPrefabs.Pause);
		Resources.RegisterPrefab (Constants.RESULT_PREFAB_PATH, PlayPrefabs.Result);
		Resources.RegisterPrefab (Constants.COMBO_PREFAB_PATH, PlayPrefabs.Combo);
		Resources.RegisterPrefab (Constants.CRITICAL_PREFAB_PATH, PlayPrefabs.CriticalStrike);
		Resources.RegisterPrefab (Constants.TELEPORT_PREFAB_PATH, PlayPrefabs.TeleportEffect);
		Resources.RegisterPrefab (Constants.NEW_SUPER_POWER_PREFAB_PATH, PlayPrefabs.SuperPowerPlayer);
		Resources.RegisterPrefab (Constants.INAPP_UIROOT_PREFAB_PATH, ShopPrefabs.Shop);
		Resources.RegisterPrefab (Constants.FRIEND_UIROOT_PREFAB_PATH, FriendsPrefabs.FriendsScreen);
		Resources.RegisterPrefab (Constants.FRIEND_ITEM_PREFAB_PATH, FriendsPrefabs.FriendItem);
	}
}
