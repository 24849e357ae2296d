/*
 * One row in the friends list: its setters push the name and score into text meshes, and its index
 * points back into GameState's friend list, where a downloaded profile picture is cached. A
 * picture is fetched by asking the Graph API for the picture URL, downloading it with WWW in a
 * coroutine, caching the texture and showing it on an unlit transparent material.
 */
using System.Collections;
using Facebook.Unity;
using UnityEngine;

public class FriendItemHandler : MonoBehaviour
{
	private string playerName;
	private string playerId;
	private int playerScore;
	private int playerIndex;

	[SerializeField]
	private MeshRenderer profilePicMat;

	[SerializeField]
	private tk2dTextMesh playerNameMesh;

	[SerializeField]
	private tk2dTextMesh playerScoreMesh;

	[SerializeField]
	private tk2dSprite bg;

	/// <summary>
	/// Static, so shared by all rows: it flips on every MakeBGPixelPerfect call, which hides the
	/// background of every second row created.
	/// </summary>
	private static bool shouldShow = true;

	public string PlayerName {
		get {
			return this.playerName;
		}
		set {
			this.playerName = value;
			this.playerNameMesh.text = value;
		}
	}

	public string PlayerId {
		get {
			return this.playerId;
		}
		set {
			this.playerId = value;
		}
	}

	public int PlayerScore {
		get {
			return this.playerScore;
		}
		set {
			this.playerScore = value;
			this.playerScoreMesh.text = this.playerScore.ToString ();
		}
	}

	public void MakeBGPixelPerfect(){
		if (shouldShow) {
			bg.MakePixelPerfect ();
			shouldShow = false;
		}
		else {
			shouldShow = true;
			bg.gameObject.SetActive (false);
		}
	}

	void Update(){
		// If something moves the row off x 355, it is snapped back, its picture reloaded and the
		// row reactivated.
		if (transform.localPosition.x != 355) {
			AdjustPosition ();
		}
	}

	void AdjustPosition(){
		transform.localPosition = new Vector3(355, transform.localPosition.y, 0);
		LoadPlayerPic();
		gameObject.SetActive (true);
	}

	private void LoadPicture(string url, LoadPictureCallback callback)
	{
		FB.API(url, HttpMethod.GET, delegate (IGraphResult result) {
			if (result.Error != null)
			{
				Debug.Log(result.Error);
				return;
			}

			var picURL = FacebookUtil.DeserializePictureURLString(result.RawResult);
			StartCoroutine(LoadPictureEnumerator(picURL, callback));
		});
	}

	private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		var www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			callback(www.texture);
		}
		else
		{
			Debug.Log(www.error);
		}
		www.Dispose();
	}

	public void FriendPictureCallback(Texture texture){
		GameState.Instance.FriendsListData.data [playerIndex].ProfilePic = texture;
		ShowPlayerPic ();
	}

	private void ShowPlayerPic() {
		Material mat = new Material (Shader.Find ("Unlit/Transparent"));
		mat.mainTexture = GameState.Instance.FriendsListData.data [playerIndex].ProfilePic;
		profilePicMat.material = mat;
	}

	public void LoadPlayerPic(){
		// The cached texture is used when present, so repositioning does not refetch; the 64 by 64
		// request happens only while the cache is empty.
		if (GameState.Instance.FriendsListData.data [playerIndex].ProfilePic != null) {
			ShowPlayerPic ();
		} else {
			LoadPicture (FacebookUtil.GetPictureURL (playerId, 64, 64, null), FriendPictureCallback);
		}
	}

	public int PlayerIndex {
		get {
			return this.playerIndex;
		}
		set {
			this.playerIndex = value;
		}
	}

	public delegate void LoadPictureCallback(Texture texture);
}
