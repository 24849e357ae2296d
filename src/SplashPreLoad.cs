using UnityEngine;


public class SplashPreLoad : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				ExtraGameManager.Instance.LoadGameState ();
				// Game state is loaded before the one-second wait, so the splash prefab starts
				// with saved data already in memory.
				Invoke ("LoadSplash", 1f);
		}
	
		private void LoadSplash ()
		{
				Utils.CreateGameObject ("Prefabs/SplashScreen", Vector3.zero);
		}

		// Update is called once per frame
		void Update ()
		{
	
		}
}
