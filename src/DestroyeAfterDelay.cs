using UnityEngine;

/// <summary>
/// Removes its GameObject destroyeTime seconds after Start.
/// </summary>
public class DestroyeAfterDelay : MonoBehaviour
{
    [SerializeField]
    float destroyeTime = 4f;

	// Use this for initialization
	void Start () {
        Destroy(gameObject, destroyeTime);
	}	
}
