// Stands in for Unity: UnityEvent, uGUI and the event system, Canvas, Camera, CanvasGroup, Animator, AudioSource.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		// The listeners a prefab stores (Unity's persistent calls): target, method, its fixed argument.
		// They run before the runtime ones; Instantiate copies them with the target and argument remapped.
		internal readonly List<(Object target, MethodInfo method, object argument)> persistent = new List<(Object, MethodInfo, object)>();

		internal void InvokePersistent()
		{
			foreach (var (target, method, argument) in persistent.ToArray())
				if (target != null)
					try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }); }
					catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke()
		{
			InvokePersistent();
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0)
		{
			InvokePersistent();
			foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

		void OnEnable() { if (current == null) current = this; }
		void OnDisable() { if (current == this) current = null; }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public class ButtonClickedEvent : UnityEvent
		{
		}
	}

	public class Toggle : Selectable
	{
		bool m_IsOn;
		public ToggleGroup group;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		// Turning one toggle of a group on turns the others off.
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (value && group != null)
					foreach (Toggle other in group.gameObject.transform.root.gameObject.GetComponentsInChildren<Toggle>())
						if (other != this && other.group == group) other.isOn = false;
				onValueChanged.Invoke(value);
			}
		}

		internal void Click()
		{
			if (!m_IsOn || group == null || group.allowSwitchOff) isOn = !m_IsOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		public bool allowSwitchOff;
	}

	public class InputField : Selectable
	{
		public string text { get; set; } = "";
	}

	public class Slider : Selectable
	{
		/// <summary>
		/// The value is stored as given, with no clamping to the range and no change event, unlike
		/// Unity's Slider.
		/// </summary>
		public float value { get; set; }
		public float maxValue { get; set; } = 1;
	}

	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}

	public class ScrollRect : UIBehaviour
	{
		public Scrollbar horizontalScrollbar { get; set; }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
	}

	public class Shadow : BaseMeshEffect
	{
	}

	public class Outline : Shadow
	{
	}
}

namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public sealed class Camera : Behaviour
	{
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Play and SetTrigger only record their call as text in this stub, and no state machine
		/// runs.
		/// </summary>
		public List<string> Calls = new List<string>();
		public void Play(string stateName) { Calls.Add("Play(" + stateName + ")"); }
		public void SetTrigger(string name) { Calls.Add("SetTrigger(" + name + ")"); }
	}

	public sealed class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			// Only the clip's name is recorded in this stub; Unity creates a temporary object that
			// plays the clip at the position.
			lock (StandIn.Sync) StandIn.Sounds.Add(clip == null ? null : clip.name);
		}
	}
}
