/*
 * Wraps the Facebook SDK: app init and activation, login with profile and friends permissions,
 * invites, and Graph reads and writes of scores. Results come back through delegates, and most of
 * them only log the error or the raw answer. GetFriendsList fills GameState with the scores before
 * it messages the caller's object.
 */
using System.Collections.Generic;
using Facebook.Unity;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Facebook log-in, scores and invites for the friends screen.
/// </summary>
public class FBManager : SingletonMonoBehaviour<FBManager>
{
	public void CallFBInit ()
	{
		if (!FB.IsInitialized) {
			// ActivateApp is passed as the init callback, so activation follows a finished init;
			// when the SDK is already initialised, it is called directly.
			FB.Init (FB.ActivateApp);
		} else {
			FB.ActivateApp ();
		}
	}

	public void CallFBLogin (FacebookDelegate<ILoginResult> callback)
	{
		FB.LogInWithReadPermissions (new List<string> () { "public_profile", "user_friends" }, callback);
	}

	public void InviteFriends ()
	{
		FB.AppRequest ("Save the village with me in" + Constants.GAME_NAME, title: Constants.GAME_NAME, callback: delegate (IAppRequestResult result) {
			Debug.Log ("Invite: " + (result.Error ?? result.RawResult));
		});
	}

	public void LoadPlayerPic ()
	{
		FB.API (FacebookUtil.GetPictureURL ("me", 128, 128), HttpMethod.GET, delegate (IGraphResult result) {
			if (result.Error != null) {
				Debug.Log (result.Error);
			}
		});
	}

	public void PostScoreToFB ()
	{
		Dictionary<string, string> scoreData = new Dictionary<string, string> ();
		scoreData ["score"] = GameState.Instance.HighestScore.ToString ();
		FB.API ("/me/scores", HttpMethod.POST, delegate (IGraphResult result) {
			Debug.Log ("Score posted: " + (result.Error ?? result.RawResult));
		}, scoreData);
	}

	/// <summary>
	/// Reads the app's scores, keeps them highest first in GameState and then sends method to target.
	/// </summary>
	public void GetFriendsList (GameObject target, string method)
	{
		FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET, delegate (IGraphResult result) {
			if (result.Error != null) {
				Debug.Log (result.Error);
				return;
			}
			GameState.Instance.FriendsListData = JsonReader.Deserialize<FriendsData> (result.RawResult);
			// Negating the comparison sorts highest first: scores 10, 40, 25 become 40, 25, 10.
			GameState.Instance.FriendsListData.data.Sort ((firstObj, secondObj) => -firstObj.score.CompareTo (secondObj.score));
			// This is set before SendMessage so the target's handler already sees the data as
			// loaded; on an error neither happens.
			GameState.Instance.IsFriendDataLoaded = true;
			target.SendMessage (method);
		});
	}
}
