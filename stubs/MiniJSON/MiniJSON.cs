// Stand-in for MiniJSON (Calvin Rien's public-domain JSON reader, not shipped with the game's code):
// Json.Deserialize as WebConnect calls it; the parsing is done by System.Text.Json.
// Objects become Dictionary<string, object>, arrays List<object>, numbers long (integers) or double,
// and text that is not JSON gives null, as in MiniJSON.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON {
	public static class Json {
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return Convert(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> table = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
					table[property.Name] = Convert(property.Value);
				return table;
			case JsonValueKind.Array:
				List<object> array = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
					array.Add(Convert(item));
				return array;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				if (element.TryGetInt64(out whole))
					return whole;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
