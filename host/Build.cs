using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>Small helpers that the scene builders share: objects, components, colliders, prefabs and blank art.</summary>
	public static class Build
	{
		public static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.position = position;
			if (tag != null) go.tag = tag;
			return go;
		}

		public static GameObject Obj(string name, float x, float y, float z = 0, Transform parent = null, string tag = null) => Obj(name, new Vector3(x, y, z), parent, tag);

		/// <summary>Adds a script and fills every Texture and AudioClip field that the scene would fill with a blank one named after the field.</summary>
		public static T Add<T>(GameObject go) where T : Component, new()
		{
			var c = go.AddComponent<T>();
			foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, new Texture2D(f.Name));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
			}
			return c;
		}

		public static SphereCollider Sphere(GameObject go, float radius, bool trigger = true)
		{
			var s = go.AddComponent<SphereCollider>();
			s.radius = radius;
			s.isTrigger = trigger;
			return s;
		}

		public static Rigidbody Body(GameObject go)
		{
			var r = go.AddComponent<Rigidbody>();
			r.useGravity = false;
			return r;
		}

		/// <summary>Takes a finished object out of the scene, to be instantiated by the scripts.</summary>
		public static GameObject Prefab(GameObject go)
		{
			Engine.MarkPrefab(go);
			return go;
		}

		/// <summary>A plain effect prefab (explosion, smoke) that removes itself after a while.</summary>
		public static GameObject Effect(string name)
		{
			var go = Obj(name, Vector3.zero);
			Add<DestoryExpolosionByTime>(go);
			return Prefab(go);
		}
	}
}
