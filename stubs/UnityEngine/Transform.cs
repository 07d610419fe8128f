// Stands in for Unity: Transform and RectTransform (every GameObject here has a RectTransform).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get; set; }
		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
		public Vector3 position
		{
			// World position here only adds up the parents' positions; unlike Unity, parent
			// rotation and scale are ignored, and rotation is this transform's own angles rather
			// than its world rotation.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// Keeps the world position, as Unity's SetParent(parent) does.
		public void SetParent(Transform parent)
		{
			GameObject go = gameObject;
			bool before = go.activeInHierarchy;
			Vector3 world = position;
			Attach(parent);
			position = world;
			if (go.inWorld && before != go.activeInHierarchy)
			{
				if (before) go.Deactivate(); else go.Activate();
			}
		}

		// A child by name, or a path of names ("Dialog/Content"); null when absent.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal void Attach(Transform parent)
		{
			lock (StandIn.Sync)
			{
				m_Parent?.children.Remove(this);
				m_Parent = parent;
				parent?.children.Add(this);
			}
		}

		internal virtual void CopyFrom(Transform src)
		{
			localPosition = src.localPosition;
			localScale = src.localScale;
			eulerAngles = src.eulerAngles;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }

		internal override void CopyFrom(Transform src)
		{
			base.CopyFrom(src);
			sizeDelta = ((RectTransform)src).sizeDelta;
		}
	}
}
