using UnityEngine;

/// <summary>
/// One player's score; ProfilePic caches the loaded picture.
/// </summary>
public class PlayersScoreModel
{
	public int score;
	public FBUser user = new FBUser ();
	public Texture ProfilePic;

	public class FBUser
	{
		public string id;
		public string name;
	}
}
