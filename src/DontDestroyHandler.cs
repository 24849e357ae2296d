using UnityEngine;

/// <summary>
/// Keeps its GameObject across scene loads. Loading a scene that contains it again creates a second
/// copy.
/// </summary>
public class DontDestroyHandler : MonoBehaviour 
{	
    // Use this for initialization
	void Start () 
	{
        DontDestroyOnLoad(gameObject);
    }
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
