// Replacement for the third-party JSONObject asset: an object of named fields, kept as the parallel
// lists keys / list, written out as JSON text (strings quoted) by ToString.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

public class JSONObject
{
	public enum Type
	{
		OBJECT = 3,
	}

	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	string value;

	public JSONObject(Type t) { }

	JSONObject(string json) { value = json; }

	public void AddField(string name, string val) { Add(name, JsonSerializer.Serialize(val)); }
	public void AddField(string name, int val) { Add(name, val.ToString(CultureInfo.InvariantCulture)); }
	public void AddField(string name, float val) { Add(name, val.ToString("R", CultureInfo.InvariantCulture)); }

	void Add(string name, string json)
	{
		keys.Add(name);
		list.Add(new JSONObject(json));
	}

	public override string ToString()
	{
		if (value != null) return value;
		var parts = new List<string>();
		for (int i = 0; i < keys.Count; i++) parts.Add(JsonSerializer.Serialize(keys[i]) + ":" + list[i]);
		return "{" + string.Join(",", parts) + "}";
	}
}
