using UnityEngine;

/// <summary>
/// The friends screen (login view with the bonus button, scores view with the scroll list) and
/// its list row.
/// </summary>
public static class FriendsPrefabs
{
	public static void FriendsScreen (GameObject root)
	{
		FreindsScreen screen = root.AddComponent<FreindsScreen> ();
		Builder.Camera (root);
		GameObject whole = Builder.Child (root, "WholeParent");
		// The script subscribes to these buttons' OnClick itself.
		Builder.Set (screen, "backBtn", Builder.Button (whole, "BackButton", null, null, "Back"));
		Builder.Set (screen, "friendsBtn", Builder.Button (whole, "FriendsButton", null, null, "Friends"));
		Builder.Set (screen, "leaderBoardBtn", Builder.Button (whole, "LeaderBoardButton", null, null, "Leaderboard"));

		GameObject login = Builder.Child (whole, "LoginView");
		Builder.Set (screen, "bonusBtn", Builder.Button (login, "BonusButton", null, null, "Login Bonus"));

		GameObject scores = Builder.Child (whole, "ScoreView");
		Builder.Set (screen, "inviteBtn", Builder.Button (scores, "InviteButton", null, null, "Invite"));
		tk2dUIScrollableArea scroll = Builder.Add<tk2dUIScrollableArea> (scores, "ScrollableArea");
		scroll.contentContainer = Builder.Child (scroll.gameObject, "Contents").transform;

		Builder.Set (screen, "loginView", login);
		Builder.Set (screen, "ScoreView", scores);
		Builder.Set (screen, "scrollView", scroll);
		Builder.Set (screen, "contentsParent", scroll.contentContainer);
		Builder.Set (screen, "wholeParent", whole.transform);
	}

	public static void FriendItem (GameObject root)
	{
		root.AddComponent<tk2dUILayout> ();
		FriendItemHandler item = root.AddComponent<FriendItemHandler> ();
		Builder.Set (item, "bg", Builder.Add<tk2dSprite> (root, "BG"));
		Builder.Set (item, "profilePicMat", Builder.Add<MeshRenderer> (root, "ProfilePic"));
		Builder.Set (item, "playerNameMesh", Builder.Text (root, "PlayerName"));
		Builder.Set (item, "playerScoreMesh", Builder.Text (root, "PlayerScore"));
	}
}
