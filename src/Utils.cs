/*
 * Static helpers shared across screens: pausing, scene loading behind a navigation window, prefab
 * creation from Resources paths, find-or-create lookups on the Constants clone names, number and
 * string conversions, item image names, and stacked notifications. The only state is a shared
 * random generator and a count of notifications opened while an earlier one still exists.
 */
using System;
using UnityEngine;


	public static class Utils
	{
		//Randomization
		private static System.Random rnd = new System.Random();
		/// <summary>
		/// ShowNotification resets this to 0 whenever no notification object is found.
		/// </summary>
		private static int noOfDialogs = 0;

		/// <summary>
		/// Both scene loaders call this with false, so a new scene never starts paused.
		/// </summary>
		public static void PauseGame (bool shouldPause)
		{
				if (!shouldPause) {
						GameState.Instance.IsGamePause = false;
						ExtraGameManager.Instance.SetGameNormalSpeed ();
				} else {
						GameState.Instance.IsGamePause = true;
						ExtraGameManager.Instance.SetGameSpeedStopped ();
				}
		}

		/// <summary>
		/// Returns an existing active result screen if one is found by its clone name, so repeated
		/// calls give one instance instead of stacking copies.
		/// </summary>
		public static GameObject ShowResultScreen ()
		{
				GameObject resultScreenObj = GameObject.Find (Constants.RESULT_PREFAB_CLONE);
				if (resultScreenObj == null) {
						resultScreenObj = UnityEngine.Object.Instantiate (Resources.Load (Constants.RESULT_PREFAB_PATH)) as GameObject;
				}
				return resultScreenObj;
		}
	
		/// <summary>
		/// Unlike LoadScene, this reloads even when sceneName is already loaded; SplashScreen uses
		/// it to enter the main menu.
		/// </summary>
		public static void LoadSceneForcefully (string sceneName)
		{
				Resources.UnloadUnusedAssets ();
				NavigationalWindowManager.ShowWindow ();
				PauseGame (false);
				Application.LoadLevel(sceneName);
		}

		public static void LoadScene (string sceneName)
		{		
				Resources.UnloadUnusedAssets ();
				if (!Application.loadedLevelName.Equals (sceneName)) {
						NavigationalWindowManager.ShowWindow ();
						PauseGame (false);
						Application.LoadLevel (sceneName);
				}
		}

		/// <summary>
		/// Next excludes max, so (1, 4) gives 1, 2 or 3 and (5, 5) gives 5; if min is greater than
		/// max it throws, which is caught and turned into 0 after both values are printed.
		/// </summary>
		public static int GetRandomNumber(int min, int max)
		{
				try{
				return rnd.Next(min, max);
				}catch(System.Exception){
					MonoBehaviour.print("MIN VAL IS GREATER THAN MAX min:"+min+"  max:"+max);
					return 0;
				}
		}

		/// <summary>
		/// The parent is set before the local position, so localPos is relative to parentObj, which
		/// must not be null.
		/// </summary>
		public static GameObject CreateGameObject (String prefabPath, GameObject parentObj, Vector3 localPos)
    	{
        	GameObject prefab = UnityEngine.Object.Instantiate (Resources.Load (prefabPath)) as GameObject;
        	prefab.transform.parent = parentObj.transform;
        	prefab.transform.localPosition = localPos;
	        
       		return prefab;
    	}
    	
    	public static GameObject CreateGameObject (String prefabPath, Vector3 localPos) {
    		
       		GameObject prefab = UnityEngine.Object.Instantiate (Resources.Load (prefabPath)) as GameObject;
        	prefab.transform.localPosition = localPos;
	        
       		return prefab;
    	}

		/// <summary>
		/// prefabName must be the runtime name, such as a *_CLONE constant, because Find matches
		/// only active objects by exact name; an existing match is returned without being moved or
		/// reparented.
		/// </summary>
		public static GameObject CreateGameObjectIfNotExist (String prefabPath, String prefabName, Vector3 localPos, GameObject parentObj = null)
		{
				GameObject checkPrefab = GameObject.Find (prefabName);
				if (checkPrefab != null) {
						return checkPrefab;
				}
				
				GameObject prefab = UnityEngine.Object.Instantiate (Resources.Load (prefabPath)) as GameObject;
				// Position is set before parenting, and assigning transform.parent keeps the world
				// position, so localPos acts as a world position here.
				prefab.transform.localPosition = localPos;
				
				if(parentObj != null){
				prefab.transform.parent = parentObj.transform;}
				
				return prefab;
		}
		


    	public static GameObject getGameObjectParent (GameObject obj)
    	{
        	Transform transform = obj.transform.parent;
        	if (transform != null) {
            	return transform.gameObject;
        	}
        	return null;
    	}

    	public static void NotEnoughCurrencyDialog ()
    	{
        	DialogManager.Show (Constants.EMPTY_STRING, "You do not have enough currency to purchase this item.", Constants.EMPTY_STRING);
    	}

    	public static string GetItemImageNameString (VItem _item)
    	{
			if (_item == null) {
				return Constants.EMPTY_STRING;
			}
        	// Example: StoreId 2, CatId 5 and Id 7 give "2_5_7".
        	return _item.StoreId + Constants.UNDERSCORE + _item.CatId + Constants.UNDERSCORE + _item.Id;
    	}

    	public static string GetItemImageNameString (int storeId, int catId, int itemId)
    	{
        	return storeId + Constants.UNDERSCORE + catId + Constants.UNDERSCORE + itemId;
    	}

    	public static string GetCatImageNameString (int storeId, int catId)
    	{
        	return storeId + Constants.UNDERSCORE + catId;
    	}

    	public static int StringToInt (string target)
    	{
        	return Convert.ToInt32 (target);
    	}

    	public static String DoubleToString (double target) {
        	return target.ToString ("R");
    	}

    	public static double StringToDouble (string target) {
				// Null or empty text gives 0 instead of throwing; other text goes to double.Parse
				// using the current culture.
				if (string.IsNullOrEmpty(target)) {
						return 0f;
				}
				return double.Parse (target);
    	}

		//Used for deleting any gameObject, Input string should be object name.
		public static void DeletePrefab (string _name)
		{
				GameObject resp = GameObject.Find (_name);
				if (resp != null) {
						UnityEngine.Object.Destroy (resp);
				}
		}

//Used for getting PlayScreen Component
		public static PlayScreen GetPlayScreen ()
		{
	
				PlayScreen ps = null;
				GameObject _gameObject;
				_gameObject = GameObject.Find (Constants.PLAY_2DROOT);
				if (_gameObject != null) {
						ps = _gameObject.GetComponent<PlayScreen> ();
				}
				return ps;
		}
		
		public static bool IsInternetConnected ()
		{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
						return false;
				}
				return true;
		}
		
		
		public static void ShowNotification(string _text)
		{
			GameObject notificationGameObject = GameObject.Find(Constants.NOTIFICATION_PREFAB_CLONE);
			if(notificationGameObject == null)
			{
				// The first notification gets offset 0; each further one while an earlier one
				// exists gets the counter times 3, e.g. 3, 6, 9.
				noOfDialogs = Constants.NUMBER_0;
				notificationGameObject = Utils.CreateGameObject(Constants.NOTIFICATION_PREFAB_PATH,new Vector3(16000 , 16000 , 16000));
				NotificationPrefabHandler notificationPrefabHandler = notificationGameObject.GetComponent<NotificationPrefabHandler>();
				notificationPrefabHandler.ShowDialog(_text , noOfDialogs);
			}
			else
			{
				noOfDialogs++;
				notificationGameObject = Utils.CreateGameObject(Constants.NOTIFICATION_PREFAB_PATH,new Vector3(16000 , 16000 , 16000));
				NotificationPrefabHandler notificationPrefabHandler = notificationGameObject.GetComponent<NotificationPrefabHandler>();
				notificationPrefabHandler.ShowDialog(_text , noOfDialogs*3);//2 is not enough
			}
				
		}
		
		
public static string GetNameFromEnum<T>(T num)
{
	// Enum.GetName returns null when num matches no declared member of T.
	return Enum.GetName(typeof(T),num);
}


		
	}
