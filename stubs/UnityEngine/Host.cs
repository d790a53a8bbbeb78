// The host's part, not Unity's API: the scenes and prefabs that the start registers, and the frame
// loop that runs messages, invokes, coroutines, the physics stand-in, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Scene name to the builder that makes its objects, as the scene file would hold them.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// <summary>Every object of the running scenes, children too, in the order made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<Call> calls = new List<Call>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static bool building;

		/// <summary>An invoke (method) or a coroutine (routine), due at a scaled time.</summary>
		internal class Call
		{
			public Behaviour target;
			public string method;
			public IEnumerator routine;
			public float due, rate;
		}

		/// <summary>Makes a prefab: never woken, only its copies are.</summary>
		public static void Prefab(string path, Func<GameObject> make)
		{
			bool wasBuilding = building;
			building = true;
			GameObject prefab = make();
			building = wasBuilding;
			prefab.prefab = true;
			Each(prefab, o => objects.Remove(o));
			prefabs[path] = prefab;
		}

		/// <summary>A new run of the program: no objects, prefs read again from their file, signed out.</summary>
		public static void Restart(string firstScene)
		{
			foreach (GameObject root in Roots()) Remove(root);
			calls.Clear();
			destroying.Clear();
			touching.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.values = null;
			Social.localUser.authenticated = false;
			Social.boards.Clear();
			Load(firstScene);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.frame); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (Behaviour b in Live())
				if (b.live && !b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			Physics();
			foreach (Behaviour b in Live()) if (b.live && b.started) Send(b, "Update", null);
			foreach (Call c in calls.ToList())
			{
				if (!c.target.gameObject.activeInHierarchy) calls.Remove(c);
				else if (c.due <= Time.time && c.routine != null) Step(c);
				else if (c.due <= Time.time)
				{
					if (c.rate < 0) calls.Remove(c);
					c.due += c.rate;
					Send(c.target, c.method, null);
				}
			}
			foreach (Behaviour b in Live()) if (b.live && b.started) Send(b, "LateUpdate", null);
			Flush();
			if (Application.levelToLoad != null)
			{
				Load(Application.levelToLoad);
				Flush();
			}
		}

		static List<Behaviour> Live() { return objects.SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.live).ToList(); }
		static List<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }

		static void Each(GameObject go, Action<GameObject> act)
		{
			act(go);
			foreach (Transform child in go.transform.children.ToList()) Each(child.gameObject, act);
		}

		/// <summary>Sends Awake to newly active behaviours, then OnEnable or OnDisable where that changed.</summary>
		internal static void Refresh(GameObject root)
		{
			if (building) return;
			Each(root, go =>
			{
				foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
				{
					if (go.activeInHierarchy && !b.awoke)
					{
						b.awoke = true;
						Send(b, "Awake", null);
					}
					bool on = go.activeInHierarchy && b.enabled;
					if (on == b.live) continue;
					b.live = on;
					Send(b, on ? "OnEnable" : "OnDisable", null);
				}
			});
		}

		/// <summary>Calls the named method, found whatever its access; a method with no parameters is called without the value.</summary>
		internal static void Send(Behaviour target, string name, object value)
		{
			MethodInfo m;
			string key = target.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = target.GetType(); m == null && t != typeof(Behaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				IEnumerator routine = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
				if (routine != null) StartCoroutine(target, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void StartCoroutine(Behaviour target, IEnumerator routine)
		{
			Call c = new Call { target = target, routine = routine };
			calls.Add(c);
			Step(c);
		}

		static void Step(Call c)
		{
			if (!c.routine.MoveNext())
			{
				calls.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.due = Time.time + (wait == null ? 0 : wait.seconds);
		}

		static void Flush()
		{
			foreach (Object o in destroying.ToList()) Remove((GameObject)o);
			destroying.Clear();
		}

		/// <summary>Destroys an object with its children, OnDisable first.</summary>
		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			Refresh(go);
			Each(go, o =>
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
			});
			go.transform.parent = null;
		}

		static void Load(string name)
		{
			Application.levelToLoad = null;
			foreach (GameObject root in Roots()) if (!root.kept) Remove(root);
			building = true;
			scenes[name]();
			building = false;
			scene = name;
			Time.timeSinceLevelLoad = 0;
			foreach (GameObject root in Roots()) Refresh(root);
			foreach (GameObject go in objects.ToList()) go.SendMessage("OnLevelWasLoaded", 0);
		}

		/// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			foreach (Component c in copies.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object, mapped;
						if (value != null && copies.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
					}
			copy.transform.position = position;
			Refresh(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag, activeSelf = original.activeSelf };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.local = original.transform.local;
			foreach (Component c in original.components.Skip(1))
			{
				Component k = (Component)c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>Bodies fall unless resting on a solid collider; colliders that begin to overlap each get OnTriggerEnter2D.</summary>
		static void Physics()
		{
			List<Collider2D> all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			foreach (Collider2D own in all)
			{
				Rigidbody2D body = own.rigidbody2D;
				if (body != null && body.gravityScale > 0 && !all.Any(o => o != own && !o.isTrigger && o.Overlaps(own)))
					own.transform.position -= new Vector3(0, body.gravityScale * 40 / 700 * Time.deltaTime, 0);
			}
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(all[i], all[j]);
					if (!all[i].Overlaps(all[j])) continue;
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					all[i].gameObject.SendMessage("OnTriggerEnter2D", all[j]);
					all[j].gameObject.SendMessage("OnTriggerEnter2D", all[i]);
				}
			touching = now;
		}
	}
}
