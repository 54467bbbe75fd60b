// Stand-in of the Unity engine (not the engine): objects, components, transforms and the frame loop,
// with only the members the scripts in src/ call and the few the host and tests need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;
		public virtual string name { get => objName; set => objName = value ?? ""; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) Engine.DestroyLater(obj, t); }
		/// <summary>
		/// Does nothing here; Unity keeps the object through scene loads, but Engine.LoadScene here
		/// destroys every object, this one included.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation);
	}

	/// <summary>A blank piece of art: only its name, which the host takes from the field it fills.</summary>
	public class Texture : Object { public Texture() { } public Texture(string n) { name = n; } public int width => 0; public int height => 0; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(string n) : base(n) { } }
	/// <summary>
	/// length is always 0 here; Unity gives the clip's duration in seconds.
	/// </summary>
	public class AudioClip : Object { public AudioClip() { } public AudioClip(string n) { name = n; } public float length => 0; }

	public class GameObject : Object
	{
		string goTag = "Untagged";
		internal bool active = true, isPrefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool isStatic { get; set; }
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			base.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public override string name { get => base.name; set { Engine.Rename(this, base.name, value); base.name = value; } }
		public string tag { get => goTag; set => goTag = value ?? "Untagged"; }
		public bool CompareTag(string t) => goTag == t;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Unlike Unity, no OnDisable is ever sent, and activating again sends Awake and
			// OnEnable only to scripts never awoken before; the enabled setter below works the
			// same way.
			if (value && activeInHierarchy) Engine.Activated(this);
		}

		public T GetComponent<T>() where T : class { foreach (var c in components) if (c is T t && !c.destroyed) return t; return null; }
		public T[] GetComponents<T>() where T : class => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent(string type) { foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
		/// <summary>
		/// Unity returns only components on active objects; this stub also searches the object and
		/// children that are inactive.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			var t = GetComponent<T>();
			if (t != null) return t;
			foreach (var ch in transform.children) { t = ch.gameObject.GetComponentInChildren<T>(); if (t != null) return t; }
			return null;
		}
		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.Find(name);
		public static GameObject FindWithTag(string tag) => Engine.FindWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
		/// <summary>Copies the engine component's own state to a clone (scripts copy their public fields instead).</summary>
		internal virtual void CopyTo(Component clone) { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled { get => on; set { on = value; if (value && this is MonoBehaviour m && gameObject.activeInHierarchy) Engine.Activated(gameObject); } }
		public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
		internal override void CopyTo(Component clone) => ((Behaviour)clone).on = on;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
	/// <summary>
	/// AddComponent ignores this here; Unity adds the required component when it is missing.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; }
			if (p != null && p.gameObject.isPrefab) Engine.MarkPrefab(gameObject);
		}
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Matches direct children only; Unity's Transform.Find also follows a path such as "a/b".
		/// </summary>
		public Transform Find(string n)
		{
			foreach (var c in children) if (c.name == n) return c;
			return null;
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }
		public Vector3 position
		{
			// Parent scale is ignored here and in TransformPoint; Unity scales child offsets by
			// the parent's scale.
			get => parentT == null ? localPos : parentT.position + parentT.rotation * localPos;
			set => localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).normalized;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
		public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(float x, float y, float z, Space space) => Rotate(new Vector3(x, y, z), space);
		public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
		public void Rotate(Vector3 euler, Space space)
		{
			var q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRot * q;
			else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle) => localRotation = localRot * Quaternion.AngleAxis(angle, axis);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void Translate(Vector3 d) => position += rotation * d;
		public void Translate(Vector3 d, Space space) => position += space == Space.Self ? rotation * d : d;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 p) { var d = p - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
		public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);

		internal override void CopyTo(Component clone)
		{
			var t = (Transform)clone;
			t.localPos = localPos; t.localRot = localRot; t.localScale = localScale;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Logging is off by default, unlike Unity; Log, LogWarning and LogError all write to
		/// standard error only when this is false.
		/// </summary>
		public static bool quiet = true;
		public static void Log(object m) { if (!quiet) Console.Error.WriteLine(m); }
		public static void LogWarning(object m) => Log(m);
		public static void LogError(object m) => Log(m);
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
	}
}
