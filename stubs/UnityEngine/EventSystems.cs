// Stand-in of the Unity engine (not the engine): the uGUI event system's pointer events on scene objects
// (the on-screen buttons), UnityEvent, and EventTrigger, which the scene wires to script methods.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
		public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { public Vector2 position; }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	/// <summary>Calls the methods that the scene wired to each pointer event of its object.</summary>
	public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
		public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
		public List<Entry> triggers = new List<Entry>();

		void Execute(EventTriggerType id, BaseEventData data) { foreach (var e in triggers.ToArray()) if (e.eventID == id) e.callback?.Invoke(data); }
		public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
		public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
	}

	/// <summary>
	/// The pointer on the on-screen (uGUI) buttons: a press or release reaches the active object of that
	/// name and its active, enabled handlers, as Unity's event system does; a hidden object gets nothing.
	/// </summary>
	public static class EventSystem
	{
		/// <summary>Presses the pointer on the named object; false when no such object is shown.</summary>
		public static bool PointerDown(string name) => Send(name, (IPointerDownHandler h, PointerEventData d) => h.OnPointerDown(d));
		/// <summary>Lets the pointer go on the named object; false when no such object is shown.</summary>
		public static bool PointerUp(string name) => Send(name, (IPointerUpHandler h, PointerEventData d) => h.OnPointerUp(d));

		static bool Send<T>(string name, Action<T, PointerEventData> call) where T : class
		{
			var go = Engine.Find(name);
			if (go == null) return false;
			var data = new PointerEventData();
			foreach (var h in go.GetComponents<T>())
				if (!(h is Behaviour b) || b.isActiveAndEnabled) call(h, data);
			return true;
		}
	}
}
