using UnityEngine;

/// <summary>
/// Help overlay. Its close handler destroys the whole root object.
/// </summary>
public class HelpScreenHandler : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    private void CloseDialog() {
        Destroy(gameObject);
    }
}
