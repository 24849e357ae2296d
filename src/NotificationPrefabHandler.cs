using UnityEngine;

/// <summary>
/// One notification: shows its text raised by the given offset. DestroyeAfterDelay on the prefab
/// removes it.
/// </summary>
public class NotificationPrefabHandler : MonoBehaviour
{
	[SerializeField]
	private tk2dTextMesh notificationText;

	public void ShowDialog (string text, int offset)
	{
		notificationText.text = text;
		notificationText.transform.localPosition = new Vector3 (0, offset, 0);
	}
}
