using UnityEngine;

/// <summary>
/// Instance finds the live T, or creates a GameObject with it that is kept across scene loads.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					GameObject obj = new GameObject (typeof(T).Name);
					instance = obj.AddComponent<T> ();
					DontDestroyOnLoad (obj);
				}
			}
			return instance;
		}
	}
}
