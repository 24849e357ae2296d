/*
 * Exercises the friends leaderboard screen against FacebookStandIn, whose static Scores, Invites,
 * LoginError and LoginCancelled fields decide what login and score requests return. AtFriends
 * seeds three scores and opens the screen from the main menu. Each test then logs in through the
 * bonus button and reads the rows, the shared GameState and the text on screen. Loading reports
 * whether the navigation window prefab is present, which tests expect right after login and gone a
 * second later.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class FriendsTests
{
	static bool Loading => TestGame.Find (Constants.NAVIGATION_WINDOW_PREFAB_CLONE) != null;

	/// <summary>
	/// Sorting by descending local y puts the rows in the order they are shown from top to bottom.
	/// </summary>
	static FriendItemHandler[] Rows => Object.FindObjectsOfType<FriendItemHandler> ().OrderByDescending (r => r.transform.localPosition.y).ToArray ();

	/// <summary>Three players' scores on the stand-in (the local player "You" posted 500), the friends screen open.</summary>
	static TestGame AtFriends ()
	{
		TestGame game = TestGame.AtMainMenu ();
		FacebookStandIn.Scores ["2"] = ("Ann", 900);
		FacebookStandIn.Scores ["3"] = ("Bob", 120);
		FacebookStandIn.Scores [FacebookStandIn.PlayerId] = (FacebookStandIn.PlayerName, 500);
		return game.Do ("click Leaderboard");
	}

	[Fact]
	public void BonusButtonLogsInAndShowsScoresView ()
	{
		TestGame game = AtFriends ();
		string login = game.Look ();
		Assert.Contains ("[button] BonusButton", login);
		Assert.DoesNotContain ("InviteButton", login);

		game.Do ("click Login Bonus");
		Assert.True (FB.IsLoggedIn);
		// Login shows the loading window first; the invite button replaces the bonus button only
		// after the wait.
		Assert.True (Loading);
		game.Do ("wait 1");
		Assert.False (Loading);
		string scores = game.Look ();
		Assert.Contains ("[button] InviteButton", scores);
		Assert.DoesNotContain ("BonusButton", scores);
	}

	[Fact]
	public void ScoresShowHighestFirst ()
	{
		AtFriends ().Do ("click Login Bonus", "wait 1");
		// Scores are sorted from highest down, both in GameState's friend list and in the rows;
		// each row's first text mesh holds the name and its second holds the score.
		Assert.Equal (new[] { 900, 500, 120 }, GameState.Instance.FriendsListData.data.Select (p => p.score));
		Assert.Equal (new[] { "Ann", "You", "Bob" }, Rows.Select (r => r.GetComponentsInChildren<tk2dTextMesh> () [0].text));
		Assert.Equal (new[] { "900", "500", "120" }, Rows.Select (r => r.GetComponentsInChildren<tk2dTextMesh> () [1].text));
	}

	[Fact]
	public void OwnRowKeepsTheHigherScore ()
	{
		TestGame game = AtFriends ();
		// A stored best of 700, above the posted 500, must be sent to the score service and shown
		// as the player's score.
		GameState.Instance.HighestScore = 700;
		game.Do ("click Login Bonus", "wait 1");
		Assert.Equal (700, FacebookStandIn.Scores [FacebookStandIn.PlayerId].score);
		Assert.Contains ("[text] PlayerScore: 700", game.Look ());

		// The other way round, a service score of 800 above the stored best is copied into
		// HighestScore when the screen is reopened.
		FacebookStandIn.Scores [FacebookStandIn.PlayerId] = ("You", 800);
		game.Do ("click Back", "click Leaderboard", "wait 1");
		Assert.Equal (800, GameState.Instance.HighestScore);
		Assert.Contains ("[text] PlayerScore: 800", game.Look ());
	}

	[Fact]
	public void PicturesFailPlainlyAndRowsStay ()
	{
		TestGame game = AtFriends ().Do ("click Login Bonus", "wait 1");
		// Each picture request fails with a no-network message. The request count must not grow
		// over two more seconds, so failed requests are not retried; all three rows stay active at
		// x 355 and no errors are logged.
		Assert.Contains ("No network (Facebook stand-in): /2/picture?redirect=false&width=64&height=64", game.Output);
		int requests = game.Output.Split ("/picture").Length;
		game.Do ("wait 2");
		Assert.Equal (requests, game.Output.Split ("/picture").Length);
		Assert.Equal (3, Rows.Count (r => r.gameObject.activeInHierarchy && r.transform.localPosition.x == 355));
		Assert.Equal (0, game.Errors);
	}

	[Fact]
	public void ReopenedWhileLoggedInShowsScoresAtOnce ()
	{
		TestGame game = AtFriends ().Do ("click Login Bonus", "wait 1", "click Back");
		// Back destroys the screen, so the reopen builds it fresh and, being logged in already,
		// shows the invite button at once.
		Assert.Null (Object.FindObjectOfType<FreindsScreen> ());

		string scores = game.Do ("click Leaderboard").Look ();
		Assert.Contains ("[button] InviteButton", scores);
		Assert.DoesNotContain ("BonusButton", scores);
		game.Do ("wait 1");
		Assert.Equal (3, Rows.Length);
		Assert.False (Loading);
	}

	[Fact]
	public void InviteSendsThroughStandIn ()
	{
		AtFriends ().Do ("click Login Bonus", "wait 1", "click Invite");
		Assert.Single (FacebookStandIn.Invites);
	}

	[Fact]
	public void FailedOrCancelledLoginShowsMessage ()
	{
		TestGame game = AtFriends ();
		// A login error is shown after an "Error Response: " prefix, with no loading window left
		// behind; Ok must dismiss the dialog before the next try.
		FacebookStandIn.LoginError = "Network down";
		game.Do ("click Login Bonus");
		Assert.Contains ("[text] Message: Error Response: Network down", game.Look ());
		Assert.False (Loading);

		FacebookStandIn.LoginError = null;
		// A cancelled login shows its own message, leaves the player logged out and keeps the
		// bonus button for another try.
		FacebookStandIn.LoginCancelled = true;
		game.Do ("click Ok", "click Login Bonus");
		Assert.Contains ("[text] Message: Login cancelled by Player", game.Look ());
		Assert.False (Loading);
		Assert.False (FB.IsLoggedIn);
		Assert.Contains ("[button] BonusButton", game.Look ());
	}
}
