// Stand-in for JsonFx, written for this port: JsonReader hands on to System.Text.Json (fields included).
using System.Text.Json;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}
}

// Stand-in for SimpleJSON: GameStoresData names the namespace and calls nothing in it. A namespace
// reaches another assembly only through a type, so it holds one empty node type.
namespace SimpleJSON
{
	public class JSONNode { }
}
