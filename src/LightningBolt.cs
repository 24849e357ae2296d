using UnityEngine;

public class LightningBolt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Renderer.material returns a per-object instance, so each bolt gets its own "_StartSeed"
		// (0 to 1000) and bolts do not flicker in sync.
		Material material = GetComponent<Renderer> ().material;
		material.SetFloat ("_StartSeed", Random.value * 1000);
		GetComponent<Renderer> ().material = material;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
