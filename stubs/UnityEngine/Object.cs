// Stands in for Unity: UnityEngine.Object (destroyed equals null, Instantiate, Destroy) and GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string m_Name;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.m_Name : m_Name; }
			set { if (this is Component c) c.gameObject.m_Name = value; else m_Name = value; }
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the short type name, as in "Cube (GameObject)", where Unity writes the full name,
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				lock (StandIn.Sync) StandIn.destroys.Add((obj, StandIn.now + t));
		}

		// Unity keeps only root objects: the mark is read on the root when a scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// A shallow copy that shares the original's reference fields, whereas Unity builds
				// the clone from the object's serialized data.
				T o = (T)original.MemberwiseClone();
				o.m_Name += "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.eulerAngles = rotation.HasValue ? rotation.Value.eulerAngles : src.transform.eulerAngles;
			copy.EnterWorld();
			if (copy.activeInHierarchy) copy.Activate();
			return original is GameObject ? (T)(Object)copy : (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false) { active = src.active, tag = src.tag };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.CopyFrom(src.transform);
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in src.transform.children)
				CloneTree(child.gameObject, map).transform.Attach(go.transform);
			return go;
		}

		const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Copies every declared instance field of the script types, private and non-serialized
			// ones too, and skips delegates, while Unity copies only serialized fields. References
			// into the copied tree are remapped, arrays and List<> are rebuilt element by element,
			// and other reference values stay shared, whereas Unity deep-copies serializable
			// classes.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Events.UnityEventBase e)
			{
				var r = (Events.UnityEventBase)Activator.CreateInstance(v.GetType());
				foreach (var (target, method, argument) in e.persistent) r.persistent.Add(((Object)Remap(target, map), method, Remap(argument, map)));
				return r;
			}
			if (v is Array a && a.Rank == 1)
			{
				var r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) r.Add(Remap(x, map));
				return r;
			}
			return v;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, inWorld, keep;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool world)
		{
			this.name = name;
			// Every object gets a RectTransform, so GetComponent<RectTransform>() finds one even
			// on an object where Unity would have a plain Transform and give null.
			Attach(new RectTransform());
			if (world) EnterWorld();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (inWorld && before != activeInHierarchy)
			{
				if (value) Activate(); else Deactivate();
			}
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			if (activeInHierarchy) Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.active) child.gameObject.Collect(found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (inWorld)
			{
				lock (StandIn.Sync) StandIn.comps.Add(c);
				if (activeInHierarchy && !StandIn.building) c.Wake();
			}
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			lock (StandIn.Sync)
				return StandIn.objects.FirstOrDefault(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal void EnterWorld()
		{
			inWorld = true;
			lock (StandIn.Sync)
			{
				StandIn.objects.Add(this);
				StandIn.comps.AddRange(components.Skip(1));
			}
			foreach (Transform child in transform.children) child.gameObject.EnterWorld();
		}

		internal void Activate()
		{
			if (StandIn.building) return;
			foreach (Component c in components.ToArray())
				if (!c.destroyed && activeInHierarchy) c.Wake();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active && activeInHierarchy) child.gameObject.Activate();
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
			{
				if (c.awoken && c.isEnabled) StandIn.Send(c, "OnDisable");
				StandIn.StopCoroutines(c);
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active) child.gameObject.Deactivate();
		}

		// Destroys now: OnDisable (if it was active), OnDestroy (if it was awoken), children with it.
		internal void Kill(bool wasActive)
		{
			if (destroyed) return;
			foreach (Component c in components.ToArray()) c.Kill(wasActive);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill(wasActive && child.gameObject.active);
			destroyed = true;
		}
	}
}
