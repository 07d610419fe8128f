// Replacement for the third-party MiniJSON: JSON text to and from Dictionary<string, object> (objects),
// List<object> (arrays), long (integers), double (other numbers), string, bool and null.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				// Input nested deeper than 64 levels, which JsonDocument rejects by default, gives
				// null here, while MiniJSON's recursive parser has no such limit.
				using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = Convert(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement x in e.EnumerateArray()) list.Add(Convert(x));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(Plain(obj));
		}

		static object Plain(object obj)
		{
			if (obj is IDictionary d)
			{
				var dict = new Dictionary<string, object>();
				foreach (DictionaryEntry en in d) dict[en.Key.ToString()] = Plain(en.Value);
				return dict;
			}
			if (obj is IList l && !(obj is string))
			{
				var list = new List<object>();
				foreach (object x in l) list.Add(Plain(x));
				return list;
			}
			return obj;
		}
	}
}
