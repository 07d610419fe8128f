// Stands in for Unity: Resources (prefabs from JSON files, blank art placeholders) and the asset types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			// Loading as Object looks only for a prefab here, while Unity returns whatever asset
			// is stored at the path.
			Type type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
			lock (cache)
			{
				if (cache.TryGetValue((path, type), out Object found)) return found;
				Object asset = null;
				string file = Path.Combine(StandIn.ResourcesFolder, path + ".json");
				if (type == typeof(GameObject))
				{
					if (File.Exists(file)) asset = Prefab.Build(file, path);
				}
				else if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(AudioClip))
				{
					// Art and sound come back as blank objects for any path, so a missing asset
					// never gives null here, unlike Unity, which returns null when no asset is at
					// the path.
					asset = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
					asset.name = path;
				}
				if (asset != null) cache[(path, type)] = asset;
				return asset;
			}
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>
		/// Nothing is unloaded here, and the operation is already done when it is returned, where
		/// Unity completes it asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot argument is ignored in this stub, while Unity keeps it on the sprite.
			return new Sprite { name = texture.name, texture = texture, rect = rect };
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; } = 8;
		public virtual int height { get; set; } = 8;
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class AudioClip : Object
	{
	}

	// Builds a prefab asset (outside the world) from its JSON file.
	static class Prefab
	{
		const BindingFlags Members = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly string[] namespaces = { "", "UnityEngine.", "UnityEngine.UI.", "UnityEngine.EventSystems." };

		internal static GameObject Build(string file, string prefab)
		{
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
			var fields = new List<(Component, JsonProperty)>();
			GameObject root = Node(doc.RootElement, null, fields, prefab);
			foreach (var (c, field) in fields) Set(c, field.Name, field.Value, root, prefab);
			return root;
		}

		static GameObject Node(JsonElement e, Transform parent, List<(Component, JsonProperty)> fields, string prefab)
		{
			var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", false);
			if (e.TryGetProperty("active", out JsonElement a)) go.active = a.GetBoolean();
			if (e.TryGetProperty("tag", out JsonElement t)) go.tag = t.GetString();
			go.transform.Attach(parent);
			if (e.TryGetProperty("components", out JsonElement cs))
				foreach (JsonProperty c in cs.EnumerateObject())
				{
					Type type = FindType(c.Name) ?? throw new Exception("Prefab " + prefab + ": unknown component type '" + c.Name + "'");
					Component comp = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.Attach((Component)Activator.CreateInstance(type, true));
					foreach (JsonProperty f in c.Value.EnumerateObject()) fields.Add((comp, f));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray()) Node(child, go.transform, fields, prefab);
			return go;
		}

		static Type FindType(string name)
		{
			lock (types)
			{
				if (types.TryGetValue(name, out Type found)) return found;
				try { Assembly.Load("Games"); } catch (FileNotFoundException) { }
				Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
				found = namespaces.SelectMany(ns => all.Select(a => a.GetType(ns + name))).FirstOrDefault(IsComponent)
					?? all.Where(a => a.GetName().Name == "Games" || a == typeof(Object).Assembly)
						.SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == name && IsComponent(x));
				return types[name] = found;
			}
		}

		static bool IsComponent(Type t) { return t != null && typeof(Component).IsAssignableFrom(t); }

		static void Set(object target, string name, JsonElement v, GameObject root, string prefab)
		{
			FieldInfo f = StandIn.Field(target, name);
			if (f != null)
			{
				f.SetValue(target, Value(v, f.FieldType, root, prefab));
				return;
			}
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null && p.CanWrite)
				{
					p.SetValue(target, Value(v, p.PropertyType, root, prefab));
					return;
				}
			}
			throw new Exception("Prefab " + prefab + ": " + target.GetType().Name + " has no field or property '" + name + "'");
		}

		static object Value(JsonElement v, Type t, GameObject root, string prefab)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				string path = v.GetString();
				GameObject go = path == "" ? root : root.transform.Find(path)?.gameObject;
				object found = t == typeof(GameObject) ? go : go?.GetComponent(t);
				return found ?? throw new Exception("Prefab " + prefab + ": no " + t.Name + " at '" + path + "'");
			}
			if (typeof(Object).IsAssignableFrom(t)) return Resources.Load(v.GetString(), t);
			if (typeof(Events.UnityEventBase).IsAssignableFrom(t))
			{
				// Stored listeners: [{ "target": path, "type": component, "method": name, "argument": at most one }].
				var e = (Events.UnityEventBase)Activator.CreateInstance(t);
				foreach (JsonElement call in v.EnumerateArray())
				{
					string type = call.GetProperty("type").GetString(), name = call.GetProperty("method").GetString();
					Type target = FindType(type) ?? throw new Exception("Prefab " + prefab + ": unknown component type '" + type + "'");
					bool fixedArgument = call.TryGetProperty("argument", out JsonElement argument);
					MethodInfo method = target.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (fixedArgument ? 1 : 0))
						?? throw new Exception("Prefab " + prefab + ": " + type + " has no public " + name + (fixedArgument ? " with one argument" : "()"));
					e.persistent.Add(((Object)Value(call.GetProperty("target"), target, root, prefab), method,
						fixedArgument ? Value(argument, method.GetParameters()[0].ParameterType, root, prefab) : null));
				}
				return e;
			}
			if (t.IsArray)
			{
				Array array = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
				int i = 0;
				foreach (JsonElement x in v.EnumerateArray()) array.SetValue(Value(x, t.GetElementType(), root, prefab), i++);
				return array;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in v.EnumerateArray()) list.Add(Value(x, t.GetGenericArguments()[0], root, prefab));
				return list;
			}
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsPrimitive) return Convert.ChangeType(v.GetDecimal(), t, CultureInfo.InvariantCulture);
			if (t.IsValueType && v.ValueKind == JsonValueKind.Array)
				return Activator.CreateInstance(t, v.EnumerateArray().Select(x => (object)x.GetSingle()).ToArray());
			throw new Exception("Prefab " + prefab + ": cannot make a " + t.Name + " from " + v.GetRawText());
		}
	}
}
