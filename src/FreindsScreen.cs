/*
 * Drives the friends screen: on start it wires its buttons and shows either a login view or the
 * score view, depending on whether Facebook reports a logged-in user. Logging in through the bonus
 * button awards the login bonus and then joins the same loading path used by an already logged-in
 * start. That path shows the loading window and asks the Facebook manager for the player's picture
 * and friends list. LoadFriendsScore, whose name is handed to GetFriendsList with this object,
 * starts a coroutine that builds one row per friend from GameState's friend data and hides the
 * loading window when done.
 */
using UnityEngine;
using J.FacebookManager;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using Facebook.Unity;
using System;

public class FreindsScreen : BaseScreen{

	[SerializeField]
	private tk2dUIItem backBtn;
	[SerializeField]
	private tk2dUIItem friendsBtn;
	[SerializeField]
	private tk2dUIItem leaderBoardBtn;
	[SerializeField]
	private tk2dUIItem bonusBtn;
	[SerializeField]
	private tk2dUIItem inviteBtn;

	[SerializeField]
	private GameObject loginView;
	[SerializeField]
	private GameObject ScoreView;
	[SerializeField]
	private tk2dUIScrollableArea scrollView;
	[SerializeField]
	private Transform contentsParent;
	[SerializeField]
	private Transform wholeParent;

	private string lastResponse = string.Empty;

	public override void onInitialize ()
	{
		friendsBtn.enabled = false;
		leaderBoardBtn.enabled = false;
		backBtn.OnClick += BackBtnListner;
		friendsBtn.OnClick += FriendsBtnListner;
		leaderBoardBtn.OnClick += LeaderBoardBtnListner;
		inviteBtn.OnClick += InviteBtnListner;

		if(FB.IsLoggedIn){
			ScoreView.SetActive(true);
			loginView.SetActive(false);
			loadAfterLoginData();
		}else{
			ScoreView.SetActive(false);
			loginView.SetActive(true);
			// Only the logged-out path attaches the bonus listener; loadAfterLoginData also hides
			// the bonus button once friend data starts loading.
			bonusBtn.OnClick += BonusBtnListner;
		}

		NavigationalWindowManager.HideWindow();
	}

	public override void onDestroy()
	{

	}

	public override void onUpdate()
	{
	}

	private void BackBtnListner(){
		Destroy (this.gameObject);
	}

	private void FriendsBtnListner(){

	}

	private void LeaderBoardBtnListner(){

	}

	private void InviteBtnListner(){
		if (FB.IsLoggedIn) {
			SingletonMonoBehaviour<FBManager>.Instance.InviteFriends ();
		}
	}

	private void BonusBtnListner(){
		NavigationalWindowManager.ShowLoadingWindow ();
		SingletonMonoBehaviour<FBManager>.Instance.CallFBLogin(LoginCallback);
	}

	/// <summary>
	/// Three outcomes: an error, or no error but FB.IsLoggedIn still false (a cancelled login),
	/// shows a dialog and hides the loading window; success awards the bonus and loads friend data,
	/// leaving the loading window up until the rows are built.
	/// </summary>
	private void LoginCallback(ILoginResult result)
	{
		if (result.Error != null)
		{
			this.lastResponse = "Error Response: " + result.Error;
			DialogManager.Show(string.Empty, this.lastResponse, string.Empty);

			NavigationalWindowManager.HideLoadingWindow ();
		}
		else if (!FB.IsLoggedIn)
		{
			this.lastResponse = "Login cancelled by Player";
			DialogManager.Show(string.Empty, this.lastResponse, string.Empty);

			NavigationalWindowManager.HideLoadingWindow ();
		}
		else
		{
			this.lastResponse = "Login successful!";
			GameState.Instance.AwardLoginBonus ();
			loadAfterLoginData();
		}
	}

	/// <summary>
	/// Shared by both login paths; the loading window shown here stays up until
	/// LoadFriendsScoreThread finishes.
	/// </summary>
	private void loadAfterLoginData(){
		NavigationalWindowManager.ShowLoadingWindow ();
		bonusBtn.gameObject.SetActive (false);
		ScoreView.SetActive(true);
		loginView.SetActive(false);
		SingletonMonoBehaviour<FBManager>.Instance.LoadPlayerPic ();
		SingletonMonoBehaviour<FBManager>.Instance.GetFriendsList (gameObject, "LoadFriendsScore");
	}


	private void FriendsListCallback(IResult result)
	{
		if (result.Error != null) {
			return;
		}

		GameState.Instance.FriendsListData = JsonReader.Deserialize<FriendsData>(result.RawResult);
		// The negated comparison sorts by score descending, so the highest score ends up at index
		// 0.
		GameState.Instance.FriendsListData.data.Sort((firstObj, secondObj) => -firstObj.score.CompareTo(secondObj.score));
		GameState.Instance.IsFriendDataLoaded = true;
		LoadFriendsScore ();
	}

	public void LoadFriendsScore(){
		// The coroutine is started by its name string, so renaming LoadFriendsScoreThread means
		// changing this string too.
		StartCoroutine("LoadFriendsScoreThread");
	}

	IEnumerator LoadFriendsScoreThread(){
		int index = 0;

		tk2dUILayout layout = null;
		for (int i = 0; i < GameState.Instance.FriendsListData.data.Count; ++i) {
			PlayersScoreModel playerModel = GameState.Instance.FriendsListData.data [i];

			GameObject obj = Utils.CreateGameObject ("Prefabs/FriendItem", new Vector3(355, 0, 0));
			layout = obj.GetComponent<tk2dUILayout>();
			FriendItemHandler itemHandler = obj.GetComponent<FriendItemHandler>();

			// For the signed-in player's own row, the local best and the Facebook score are
			// reconciled: with local 120 and remote 90 the row shows 120 and the score is posted;
			// with local 90 and remote 120 the local best becomes 120.
			if(AccessToken.CurrentAccessToken.UserId.Equals(playerModel.user.id)){
				if (GameState.Instance.HighestScore > playerModel.score) {
					playerModel.score = GameState.Instance.HighestScore;
					SingletonMonoBehaviour<FBManager>.Instance.PostScoreToFB ();
				}
				else {
					GameState.Instance.HighestScore = playerModel.score;
				}
			}

			itemHandler.PlayerName = playerModel.user.name.ToString();
			itemHandler.PlayerId = playerModel.user.id.ToString();
			itemHandler.PlayerScore = playerModel.score;
			itemHandler.PlayerIndex = i;
			layout.autoResizeCollider = false;
			// The x of 355 is set before and after insertion because adding to the layout
			// container repositions the item; FriendItemHandler.Update also snaps x back to 355.
			obj.transform.localPosition = new Vector3(355, 0, 0);
			scrollView.ContentLayoutContainer.AddLayoutAtIndex (layout, tk2dUILayoutItem.FixedSizeLayoutItem(), index);
			obj.transform.localPosition = new Vector3(355, obj.transform.localPosition.y, 0);
			itemHandler.MakeBGPixelPerfect();
			itemHandler.LoadPlayerPic();
			index++;
			// Waiting zero seconds yields until the next frame, so one row is created per frame.
			yield return new WaitForSeconds(0.0f);
		}
		// Content length assumes each row is 135.5 units tall; 4 friends give 542.
		scrollView.ContentLength = GameState.Instance.FriendsListData.data.Count * (135.5f);
		wholeParent.localPosition = Vector3.zero;

		NavigationalWindowManager.HideLoadingWindow ();
	}
}
