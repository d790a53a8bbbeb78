// Stand-in for Unity's objects and components: GameObject, Transform, MonoBehaviour, the 2D
// physics components, Camera, Renderer and audio. The frame loop behind them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>False when null or destroyed.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>At the end of the frame.</summary>
		public static void Destroy(Object o) { Host.destroying.Add(o); }
		/// <summary>
		/// Casts to GameObject, so a component argument throws here, unlike Unity, which keeps the
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).transform.root.gameObject.kept = true; }
		/// <summary>
		/// The rotation argument is ignored here, whereas Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate((GameObject)original, position); }
		internal Object Copy() { return (Object)MemberwiseClone(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return !destroyed && !prefab && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; Host.Refresh(this); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); Host.Refresh(this); return c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// A message that no behaviour handles is dropped silently here, unlike Unity's default,
		/// which logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value) { foreach (Behaviour b in components.OfType<Behaviour>().ToList()) Host.Send(b, methodName, value); }
		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal Vector3 local;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Children move with their parent.</summary>
		public Vector3 position
		{
			// Parent positions are simply added, with no parent rotation or scale, unlike Unity's
			// Transform.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Keeps the local position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Setting the parent keeps the local position here, whereas Unity by default keeps
				// the world position, so reparenting can move an object here that stays put in
				// Unity.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A path such as "a/b"; inactive children too.</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;
		internal bool awoke, live, started;
		/// <summary>A disabled behaviour gets no Update.</summary>
		public bool enabled { get { return enabledSelf; } set { enabledSelf = value; Host.Refresh(gameObject); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.calls.Add(new Host.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate }); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	/// <summary>A box of size centred on its transform.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	/// <summary>Falls at a speed proportional to gravityScale unless its collider rests on a solid one.</summary>
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1, mass = 1;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main { get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); } }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		public override string ToString() { return "offset " + mainTextureOffset; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Prints each clip it plays.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { Console.WriteLine("Play: " + clip + (loop ? " (loop)" : "")); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Play: " + clip); }
	}
}
