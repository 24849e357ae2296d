using UnityEngine;

/// <summary>
/// The scene-change overlay and the loading window, found again by their clone names.
/// </summary>
public static class NavigationalWindowManager
{
	public static void ShowWindow ()
	{
		Show (Constants.NAVIGATION_PREFAB_PATH, Constants.NAVIGATION_PREFAB_CLONE);
	}

	public static void HideWindow ()
	{
		Utils.DeletePrefab (Constants.NAVIGATION_PREFAB_CLONE);
	}

	public static void ShowLoadingWindow ()
	{
		Show (Constants.NAVIGATION_LOADING_PREFAB_PATH, Constants.NAVIGATION_WINDOW_PREFAB_CLONE);
	}

	public static void HideLoadingWindow ()
	{
		Utils.DeletePrefab (Constants.NAVIGATION_WINDOW_PREFAB_CLONE);
	}

	private static void Show (string prefabPath, string cloneName)
	{
		Utils.CreateGameObjectIfNotExist (prefabPath, cloneName, Vector3.zero);
	}
}
