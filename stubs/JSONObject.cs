// Stand-in for the third-party JSONObject class the SMK wrapper reads its answers with: a parsed
// JSON value, its fields by name, and the text of a string value. Parsing is System.Text.Json's.
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement element;

	// The text of a string value; null for any other kind of value.
	public string str;

	public JSONObject(string text) : this(JsonDocument.Parse(text).RootElement) { }

	JSONObject(JsonElement element)
	{
		this.element = element;
		if (element.ValueKind == JsonValueKind.String) str = element.GetString();
	}

	// The named field of an object, or null when it is absent or this is not an object.
	public JSONObject GetField(string name)
	{
		JsonElement field;
		if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out field)) return new JSONObject(field);
		return null;
	}
}
