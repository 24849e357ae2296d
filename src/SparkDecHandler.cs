/*
 * Finds the child mesh renderer on wake and checks its visibility every 2 seconds, starting after
 * 2 seconds.
 */
using UnityEngine;

public class SparkDecHandler : MonoBehaviour {

    private GameObject cameraObj;
    private MeshRenderer _renderer;

    void Awake()
    {
        _renderer = this.transform.GetComponentInChildren<MeshRenderer>();
        InvokeRepeating("UpdateVisibility", 2, 2);
    }
    void UpdateVisibility()
    {
        if (!_renderer.isVisible)
        {
        }
    }
}
