// Stand-in for JSONObject (the free JSON class from the Unity Asset Store, not shipped with the game's code):
// the members menuGUI reads (new JSONObject(text), type, Type.OBJECT, GetField, str); parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public string str;
	public double n;
	public bool b;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();

	public JSONObject(string text)
	{
		if (string.IsNullOrEmpty(text))
			return;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
				Read(doc.RootElement);
		}
		catch (JsonException)
		{
			type = Type.NULL;	// like the original: text that is not JSON gives a NULL object
		}
	}

	private JSONObject(JsonElement element)
	{
		Read(element);
	}

	private void Read(JsonElement element)
	{
		switch (element.ValueKind)
		{
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty property in element.EnumerateObject())
			{
				keys.Add(property.Name);
				list.Add(new JSONObject(property.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in element.EnumerateArray())
				list.Add(new JSONObject(item));
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = element.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = element.GetDouble();
			str = element.GetRawText();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = element.GetBoolean();
			str = b ? "true" : "false";
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	// The value of a key of an OBJECT, or null when there is no such key.
	public JSONObject GetField(string name)
	{
		if (type != Type.OBJECT)
			return null;
		int index = keys.IndexOf(name);
		return index < 0 ? null : list[index];
	}
}
