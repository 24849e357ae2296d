using System.Collections.Generic;

/// <summary>
/// The app's scores as the Graph answers them.
/// </summary>
public class FriendsData
{
	public List<PlayersScoreModel> data = new List<PlayersScoreModel> ();
}
