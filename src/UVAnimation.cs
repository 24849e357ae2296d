/*
 * Scrolls a renderer's texture sideways every frame on an unlit transparent shader, keeping the
 * vertical offset at -0.02.
 */
using UnityEngine;


public class UVAnimation : MonoBehaviour {

	private float scrollSpeed;
	private Material mat;

	// Use this for initialization
	void Start () {
		Shader shader = Shader.Find("Unlit/Transparent");
		GetComponent<Renderer>().material.shader = shader;
		mat = GetComponent<Renderer> ().material;
		mat.mainTextureOffset = new Vector2 (0f, -0.02f);
	}

	// Update is called once per frame
	void Update () {
		// Below half time scale a fixed step of 0.001 per frame is used; otherwise the step is
		// ScrollSpeed divided by 1.5.
		if (Time.timeScale < 0.5f) {
			mat.mainTextureOffset = new Vector2 (mat.mainTextureOffset.x + 0.001f, -0.02f);
		} else {
			mat.mainTextureOffset = new Vector2 (mat.mainTextureOffset.x + scrollSpeed/1.5f, -0.02f);
		}
	}

	public float ScrollSpeed
	{
		get
		{
			return scrollSpeed;
		}
		set
		{
			scrollSpeed = value;
		}
	}

}
