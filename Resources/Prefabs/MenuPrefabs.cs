using UnityEngine;

/// <summary>
/// The splash, the overlays, notifications, the instructions and the alert dialog.
/// </summary>
public static class MenuPrefabs
{
	public static void SplashScreen (GameObject root)
	{
		Builder.Text (root, "Title", Constants.GAME_NAME);
		Builder.Set (root.AddComponent<SplashScreen> (), "progressBar", Builder.Add<tk2dUIProgressBar> (root, "ProgressBar"));
	}

	public static void Window (GameObject root, string text)
	{
		Builder.Text (root, "WindowText", text);
		root.AddComponent<DontDestroyHandler> ();
	}

	public static void Notification (GameObject root)
	{
		Builder.Set (root.AddComponent<NotificationPrefabHandler> (), "notificationText", Builder.Text (root, "NotificationText"));
		root.AddComponent<DestroyeAfterDelay> ();
	}

	public static void Help (GameObject root)
	{
		root.AddComponent<HelpScreenHandler> ();
		Builder.Camera (root);
		Builder.Text (root, "Heading", Constants.INSTRUCTION_HEADING_TEXT);
		Builder.Text (root, "Instructions", Constants.INSTRUCTION_TEXT);
		Builder.Text (root, "Instructions2", Constants.INSTRUCTION2_TEXT);
		Builder.Button (root, "CloseButton", root, "CloseDialog", "Close");
	}

	public static void AlertDialog (GameObject root)
	{
		AlertDialogHandler dialog = root.AddComponent<AlertDialogHandler> ();
		Builder.Set (dialog, "cam", Builder.Camera (root));
		Builder.Set (dialog, "headingText", Builder.Text (root, "Heading"));
		Builder.Set (dialog, "msgText", Builder.Text (root, "Message"));
		Builder.Set (dialog, "leftButton", Builder.Button (root, "LeftButton", null, null, ""));
		Builder.Set (dialog, "middleutton", Builder.Button (root, "MiddleButton", null, null, ""));
		Builder.Set (dialog, "rightButton", Builder.Button (root, "RightButton", null, null, ""));
	}
}
