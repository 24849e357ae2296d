using System.Collections.Generic;
using JsonFx.Json;

public static class FacebookUtil
{
	/// <summary>
	/// Graph query for a player's picture; redirect=false makes the answer carry the URL.
	/// </summary>
	public static string GetPictureURL (string facebookID, int? width = null, int? height = null, string type = null)
	{
		string url = string.Format ("/{0}/picture?redirect=false", facebookID);
		if (width != null) {
			url += "&width=" + width;
		}
		if (height != null) {
			url += "&height=" + height;
		}
		if (type != null) {
			url += "&type=" + type;
		}
		return url;
	}

	/// <summary>
	/// Reads data.url from the picture query's answer.
	/// </summary>
	public static string DeserializePictureURLString (string response)
	{
		Dictionary<string, Dictionary<string, object>> picture = JsonReader.Deserialize<Dictionary<string, Dictionary<string, object>>> (response);
		return picture ["data"] ["url"].ToString ();
	}
}
