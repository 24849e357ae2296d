// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in service, written for this port: one
// local player logs in, and a Graph stand-in keeps posted scores in memory and answers the app's
// scores query from them in the Graph's JSON shape. There is no network: pictures answer an error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult { string Error { get; } string RawResult { get; } bool Cancelled { get; } }
	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }

	class Result : ILoginResult, IGraphResult, IAppRequestResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public AccessToken AccessToken { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public string TokenString { get; internal set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}
		public static void ActivateApp() { }

		/// <summary>Logs the local player in, unless a test's own call told the stand-in to refuse or cancel.</summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			var r = new Result();
			if (FacebookStandIn.LoginError != null) r.Error = FacebookStandIn.LoginError;
			else if (FacebookStandIn.LoginCancelled) r.Cancelled = true;
			else
			{
				AccessToken.CurrentAccessToken = new AccessToken { UserId = FacebookStandIn.PlayerId, TokenString = "local-token" };
				r.AccessToken = AccessToken.CurrentAccessToken;
				r.RawResult = "{\"user_id\":\"" + FacebookStandIn.PlayerId + "\"}";
			}
			callback?.Invoke(r);
		}

		/// <summary>Answers "/app/scores" (GET) and "/me/scores" (POST, formData "score"); other queries fail plainly.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, Dictionary<string, string> formData = null)
		{
			var r = new Result();
			var scores = FacebookStandIn.Scores;
			if (!IsLoggedIn) r.Error = "Not logged in";
			else if (query.Contains("/scores") && method == HttpMethod.POST && formData != null && int.TryParse(formData.GetValueOrDefault("score"), out int score))
			{
				scores[FacebookStandIn.PlayerId] = (FacebookStandIn.PlayerName, score);
				r.RawResult = "{\"success\":true}";
			}
			else if (query.Contains("/scores") && method == HttpMethod.GET)
				r.RawResult = JsonSerializer.Serialize(new
				{
					data = scores.Select(s => new { score = s.Value.score, user = new { id = s.Key, name = s.Value.name } })
				});
			else r.Error = "No network (Facebook stand-in): " + query;
			callback?.Invoke(r);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
			IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
			FacebookDelegate<IAppRequestResult> callback = null)
		{
			FacebookStandIn.Invites.Add(message);
			callback?.Invoke(new Result { RawResult = "{\"request\":\"" + FacebookStandIn.Invites.Count + "\"}" });
		}
	}

	/// <summary>What the stand-in holds; only a test's own calls change it from these defaults.</summary>
	public static class FacebookStandIn
	{
		public static string PlayerId = "1000", PlayerName = "You";
		public static string LoginError;
		public static bool LoginCancelled;
		public static readonly Dictionary<string, (string name, int score)> Scores = new Dictionary<string, (string, int)>();
		public static readonly List<string> Invites = new List<string>();

		public static void Reset()
		{
			AccessToken.CurrentAccessToken = null;
			LoginError = null; LoginCancelled = false;
			Scores.Clear(); Invites.Clear();
		}
	}
}
