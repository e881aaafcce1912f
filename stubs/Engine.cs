// Stand-in for the Unity engine (namespace UnityEngine), part 1: objects, components, the frame
// loop, coroutines, sphere triggers and messages, and the host part (class Engine) that registers
// and loads scenes, runs frames and puts input in. Only what the game's scripts call; the engine
// itself cannot run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components, coroutines, sphere triggers and messages all run in one loop that
	/// Engine steps a frame at a time, and scenes are built by registered code rather than loaded
	/// from files.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.TypedArray(Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType), type);
		}

		// Copies a GameObject with its children and components; references inside the copied
		// hierarchy are pointed at the copies, as the engine does.
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			// The copy goes under the source's parent, unlike Unity, whose Instantiate without a
			// parent argument leaves the clone at the scene root.
			GameObject copy = Copy(source, source.transform.parent, map);
			copy.name = source.name + "(Clone)";
			// References are remapped in every field, private ones included, unlike Unity, which
			// remaps only serialized fields.
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object value && map.TryGetValue(value, out Object mapped))
							f.SetValue(o, mapped);
			Engine.Wake(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and non-serialized ones too, unlike
				// Unity, which copies only serialized fields and leaves the rest at their
				// defaults.
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m)
					m.awoken = m.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children.ToList())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type); }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			// Changing activity sends no OnEnable or OnDisable in this stub, unlike Unity, which
			// sends them to the scripts.
			activeSelf = value;
			if (value)
				Engine.Wake(this);
			else
				Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Calls the method on every script of the object; a method returning IEnumerator is
		// started as a coroutine. No receiver is no error.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (Engine.Call(b, methodName, value) is IEnumerator routine)
					b.StartCoroutine(routine);
		}

		/// <summary>
		/// Matches the object's own name only, unlike Unity, which also accepts a slash-separated
		/// path of names.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentsInChildren(type).FirstOrDefault();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(transform, type, found);
			return (Component[])Engine.TypedArray(found, type);
		}

		static void Collect(Transform t, Type type, List<Component> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
			foreach (Transform child in t.children)
				Collect(child, type, found);
		}

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Queued when it first yields, so a routine started inside another one waits before it.
			var co = new Coroutine { owner = this, routine = routine };
			Engine.Step(co);
			if (!co.done)
				Engine.routines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float since;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	// The host part: what the engine does around the scripts.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pending;
		static AsyncOperation pendingOperation;
		internal static int frame;

		/// <summary>Hears what a player would see or hear: scenes loaded, sounds, URLs, quit.</summary>
		public static Action<string> Log = s => { };
		public static readonly List<string> Errors = new List<string>();
		public static string scene { get; private set; }
		public static bool quit { get; internal set; }
		public static IEnumerable<GameObject> ActiveObjects { get { return objects.Where(g => g.activeInHierarchy); } }

		public static void Register(string name, Action build) { builders[name] = build; }

		public static void Load(string name)
		{
			Request(name);
			Flush();
		}

		public static void Tap(Vector2 position)
		{
			Input.touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
			Input.mouseDown = true;
		}

		public static void Key(KeyCode key) { Input.keys.Add(key); }

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		// One frame: Start for new scripts, triggers, Update, coroutines, LateUpdate, animations,
		// then a requested scene load.
		public static void Frame(float seconds = 1f / 60)
		{
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			for (List<MonoBehaviour> fresh; (fresh = Scripts().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0;)
				foreach (MonoBehaviour b in fresh.Where(Alive))
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine)
						b.StartCoroutine(routine);
				}
			Triggers();
			Message("Update");
			Message("OnGUI");
			foreach (Coroutine co in routines.ToList())
			{
				if (!Alive(co.owner))
					co.done = true;
				else if (!co.done && Ready(co))
					Step(co);
			}
			routines.RemoveAll(co => co.done);
			Message("LateUpdate");
			foreach (Animation a in ActiveObjects.SelectMany(g => g.components).OfType<Animation>().ToList())
				a.Tick(Time.deltaTime);
			Input.touchList.Clear();
			Input.keys.Clear();
			Input.mouseDown = false;
			Flush();
		}

		internal static AsyncOperation Request(string name)
		{
			pending = name;
			return pendingOperation = new AsyncOperation();
		}

		static void Flush()
		{
			if (pending == null)
				return;
			string name = pending;
			AsyncOperation operation = pendingOperation;
			pending = null;
			if (!builders.ContainsKey(name))
			{
				Errors.Add("no scene " + name);
				Console.Error.WriteLine("no scene " + name);
				return;
			}
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			touching.Clear();
			scene = name;
			building = true;
			builders[name]();
			building = false;
			operation.isDone = true;
			Log("scene " + name);
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
				Wake(g);
		}

		// Awake for every active script under the object that has not had it.
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (Transform child in g.transform.children.ToList())
				Wake(child.gameObject);
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Scripts()
		{
			return ActiveObjects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void Message(string method)
		{
			foreach (MonoBehaviour b in Scripts().Where(b => b.started && b.enabled))
				if (Alive(b))
					Call(b, method);
		}

		internal static object Call(MonoBehaviour b, string method, object value = null)
		{
			if (!methods.TryGetValue((b.GetType(), method), out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[(b.GetType(), method)] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, b.GetType().Name + "." + method);
				return null;
			}
		}

		static void Report(Exception e, string where)
		{
			string text = e.GetType().Name + ": " + e.Message + " (" + where + ")";
			Errors.Add(text);
			Console.Error.WriteLine(text);
		}

		internal static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				co.done = true;
				Report(e, co.owner.GetType().Name + " coroutine");
				return;
			}
			co.wait = co.routine.Current;
			co.since = Time.time;
			co.frame = frame;
		}

		static bool Ready(Coroutine co)
		{
			if (co.frame == frame)
				return false;
			switch (co.wait)
			{
				case WaitForSeconds w: return Time.time - co.since >= w.seconds - 1e-5;
				case AsyncOperation a: return a.isDone;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		// Every pair of active, enabled sphere colliders that stops or starts overlapping, in that
		// order.
		static void Triggers()
		{
			// Any two enabled sphere colliders trigger each other here, unlike Unity, which needs
			// one of them marked as a trigger and a Rigidbody on one side.
			List<SphereCollider> colliders = ActiveObjects.SelectMany(g => g.components).OfType<SphereCollider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap(colliders[i], colliders[j]))
						now.Add((colliders[i], colliders[j]));
			foreach ((SphereCollider a, SphereCollider b) in touching.Where(p => !now.Contains(p)).ToList())
				if (a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					Trigger("OnTriggerExit", a, b);
			foreach ((SphereCollider a, SphereCollider b) in now.Where(p => !touching.Contains(p)).ToList())
				Trigger("OnTriggerEnter", a, b);
			touching = now;
		}

		static void Trigger(string message, SphereCollider a, SphereCollider b)
		{
			foreach ((SphereCollider self, SphereCollider other) in new[] { (a, b), (b, a) })
				if (self.gameObject.activeInHierarchy)
					foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToList())
						Call(s, message, other);
		}

		static bool Overlap(SphereCollider a, SphereCollider b)
		{
			return (a.transform.position - b.transform.position).magnitude < a.WorldRadius + b.WorldRadius;
		}

		internal static Object[] TypedArray(IEnumerable<Component> items, Type type)
		{
			List<Component> list = items.ToList();
			var array = (Object[])Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++)
				array[i] = list[i];
			return array;
		}
	}
}
