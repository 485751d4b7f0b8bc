// Stand-in for the MiniJSON script, not MiniJSON: its two calls, handing the work on to
// System.Text.Json. A JSON object decodes to a Hashtable, an array to an ArrayList, a number to a double.
using System.Collections;
using System.Text.Json;

public class MiniJSON
{
	public static string jsonEncode(object json)
	{
		return JsonSerializer.Serialize(json);
	}

	public static object jsonDecode(string json)
	{
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
				return Decode(document.RootElement);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object Decode(JsonElement element)
	{
		switch (element.ValueKind)
		{
		case JsonValueKind.Object:
			Hashtable table = new Hashtable();
			foreach (JsonProperty property in element.EnumerateObject())
				table[property.Name] = Decode(property.Value);
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in element.EnumerateArray())
				list.Add(Decode(item));
			return list;
		case JsonValueKind.String:
			return element.GetString();
		case JsonValueKind.Number:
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
