using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>Small helpers that the scene builders share: objects, components, colliders, prefabs and blank art.</summary>
	public static class Build
	{
		/// <summary>Every object that the running builder made, scene objects and prefabs alike, for Fill.</summary>
		static readonly List<GameObject> made = new List<GameObject>();
		static readonly Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();

		public static void Begin() { made.Clear(); effects.Clear(); }

		public static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null)
		{
			var go = new GameObject(name);
			made.Add(go);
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

		/// <summary>
		/// Gives every script field that the scene would fill and the builder left empty its plain
		/// placeholder: a point (a child; left and right points at -x and +x, the others ahead along up),
		/// an effect prefab for a field that the scripts instantiate, else a child object that they
		/// switch on and off.
		/// </summary>
		public static void Fill(ISet<string> instantiated)
		{
			for (int i = 0; i < made.Count; i++)
			{
				var go = made[i];
				foreach (var c in go.GetComponents<MonoBehaviour>())
					foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						var v = f.GetValue(c) as UnityEngine.Object;
						if (!ReferenceEquals(v, null)) continue;
						if (f.FieldType == typeof(Transform)) f.SetValue(c, Obj(f.Name, Vector3.zero, go.transform).transform.Also(t => t.localPosition = PointOffset(f.Name)));
						else if (f.FieldType == typeof(GameObject)) f.SetValue(c, instantiated.Contains(f.Name) ? EffectFor(f.Name) : Obj(f.Name, go.transform.position, go.transform));
					}
			}
		}

		static Vector3 PointOffset(string n)
		{
			if (n.Contains("Left") || n.Contains("left")) return new Vector3(-0.3f, 0, 0);
			if (n.Contains("Right") || n.Contains("right")) return new Vector3(0.3f, 0, 0);
			if (n.EndsWith("TD1")) return new Vector3(-0.15f, 0.5f, 0);
			if (n.EndsWith("TD3")) return new Vector3(0.15f, 0.5f, 0);
			if (n.EndsWith("RT")) return Vector3.zero;
			return new Vector3(0, 0.5f, 0);
		}

		static T Also<T>(this T t, Action<T> a) { a(t); return t; }

		/// <summary>One shared placeholder prefab for each effect field name.</summary>
		static GameObject EffectFor(string field)
		{
			if (effects.TryGetValue(field, out var e)) return e;
			var go = Obj(field, Vector3.zero);
			if (field.StartsWith("score")) Add<ScoreAsteroids_GR>(go);
			else if (field == "radarEffect") { Add<RadarEffect_GR>(go); Body(go); }
			else if (field.StartsWith("unitDown")) Add<DownState_GR>(go);
			else if (field == "satelliteSoundEffect") Add<SatelliteSoundEffect>(go);
			else if (field == "reentryIntoEarth") Add<ReentryIntoEarth_GR>(go);
			else if (field == "explosionHole") Add<ColonyBombHoleState_GR>(go);
			else if (field == "showWin") Add<ColonyWarWin_GR>(go);
			else Add<DestoryExpolosionByTime>(go);
			return effects[field] = Prefab(go);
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
