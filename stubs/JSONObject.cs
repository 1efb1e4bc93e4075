// Stand-in for the JSONObject parser plug-in: JSONObject(string), GetField, list and n, with the
// parsing handed to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	public List<JSONObject> list = new List<JSONObject>();
	public float n;
	JsonElement element;

	public JSONObject(string json) : this(JsonDocument.Parse(json).RootElement) {}

	/// <summary>
	/// Field names are dropped; the plug-in also keeps them in keys.
	/// </summary>
	JSONObject(JsonElement element) {
		this.element = element;
		if (element.ValueKind == JsonValueKind.Array)
			foreach (JsonElement item in element.EnumerateArray()) list.Add(new JSONObject(item));
		else if (element.ValueKind == JsonValueKind.Object)
			foreach (JsonProperty field in element.EnumerateObject()) list.Add(new JSONObject(field.Value));
		else if (element.ValueKind == JsonValueKind.Number)
			n = element.GetSingle();
	}

	public JSONObject GetField(string name) {
		JsonElement value;
		return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out value) ? new JSONObject(value) : null;
	}
}
