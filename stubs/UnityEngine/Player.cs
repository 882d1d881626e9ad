// Stand-in for the Unity player loop: the host (example/) registers a builder per scene and steps
// frames of a fixed length; this class runs the lifecycle messages, invokes, destruction and scene
// loads as the engine would. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>Length of one frame, in seconds.</summary>
		public const float FrameLength = 0.02f;

		// Settings of the host.
		public static string DataPath = System.IO.Path.GetTempPath();
		public static int ScreenWidth = 1280;
		public static int ScreenHeight = 720;
		public static SystemLanguage Language = SystemLanguage.English;

		public static bool QuitRequested { get; internal set; }
		internal static string LoadedScene { get; private set; } = string.Empty;

		/// <summary>Called once per played sound, with the object that plays it (the host prints it).</summary>
		public static Action<AudioSource> OnSound;

		/// <summary>Exceptions thrown by the scripts' messages: logged and passed over, as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static Action<Exception> OnError;

		internal static bool buildingPrefab;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static int sequence;
		static int loading;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
			public int order;
		}

		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Object> frameDestroys = new List<Object>();

		static readonly Dictionary<string, int> sceneIndexes = new Dictionary<string, int>();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		static int pendingLoad = -1;

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static IEnumerable<GameObject> LiveObjects
		{
			get { return objects.Where(go => !go.destroyed && !go.isPrefab).ToList(); }
		}

		/// <summary>The objects of the loaded scenes, in creation order.</summary>
		public static IList<GameObject> Objects { get { return LiveObjects.ToList(); } }

		public static void RegisterScene(int index, string name, Action builder)
		{
			sceneIndexes[name] = index;
			sceneNames[index] = name;
			sceneBuilders[index] = builder;
		}

		/// <summary>Builds a prefab: objects made inside are kept out of the scene and never run.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			bool wasBuilding = buildingPrefab;
			buildingPrefab = true;
			try
			{
				GameObject go = new GameObject(name);
				build(go);
				return go;
			}
			finally
			{
				buildingPrefab = wasBuilding;
			}
		}

		/// <summary>Empties the world: every object, invoke and input state, and the clocks.</summary>
		public static void Reset()
		{
			foreach (Component c in components) c.destroyed = true;
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			components.Clear();
			invokes.Clear();
			timedDestroys.Clear();
			frameDestroys.Clear();
			pendingLoad = -1;
			Errors.Clear();
			QuitRequested = false;
			LoadedScene = string.Empty;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			PlayerPrefs.Reset();
			LeanTween.Reset();
		}

		internal static void AddObject(GameObject go) { objects.Add(go); }

		internal static void AddComponent(Component c)
		{
			c.order = ++sequence;
			components.Add(c);
		}

		static bool Runs(GameObject go) { return !go.isPrefab && !go.destroyed && loading == 0; }

		internal static void OnComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && Runs(c.gameObject) && c.gameObject.activeInHierarchy)
				Awake(mb);
		}

		internal static void OnActivated(GameObject go)
		{
			if (!Runs(go)) return;
			AwakeAll(go.ActiveTree().SelectMany(o => o.components).ToList());
		}

		internal static void AwakeAll(IEnumerable<Component> list)
		{
			foreach (MonoBehaviour mb in list.OfType<MonoBehaviour>().OrderBy(c => c.order).ToList())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Awake(mb);
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		// Messages, found by name on the class or its bases, private ones too.
		static MethodInfo Find(Type type, string name, Type[] args)
		{
			string key = type.FullName + ":" + name + ":" + args.Length;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			methods[key] = m;
			return m;
		}

		internal static bool Send(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Select(a => a.GetType()).ToArray());
			if (m == null) return false;
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				if (OnError != null) OnError(e.InnerException);
			}
			return true;
		}

		/// <summary>Sends a message to every behaviour of the object, as SendMessage does.</summary>
		internal static void SendMessage(GameObject go, string name)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed)
					Send(mb, name);
		}

		// Invokes, on scaled time.
		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, repeat = repeat, order = ++sequence });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			List<InvokeEntry> due = invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ThenBy(i => i.order).ToList();
			foreach (InvokeEntry entry in due)
			{
				if (!invokes.Contains(entry)) continue;
				if (entry.target.destroyed) { invokes.Remove(entry); continue; }
				if (entry.repeat > 0f)
					entry.due += entry.repeat;
				else
					invokes.Remove(entry);
				Send(entry.target, entry.method);
			}
		}

		// Destruction.
		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			if (t > 0f)
				timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else
				frameDestroys.Add(obj);
		}

		/// <summary>
		/// Sends no OnDisable or OnDestroy to the behaviours it removes, unlike Unity, which calls
		/// OnDestroy on destroyed behaviours of objects that had been active.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				go.destroyed = true;
				foreach (Component c in go.components.ToList())
					DestroyNow(c);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform && !comp.gameObject.destroyed)
			{
				DestroyNow(comp.gameObject);
				return;
			}
			obj.destroyed = true;
			if (comp != null)
			{
				comp.gameObject.components.Remove(comp);
				components.Remove(comp);
				invokes.RemoveAll(i => i.target == (object)comp);
			}
		}

		static void RunDestroys()
		{
			List<Object> now = frameDestroys.ToList();
			frameDestroys.Clear();
			foreach (KeyValuePair<Object, float> d in timedDestroys.ToList())
				if (d.Value <= Time.time + 1e-5f)
				{
					timedDestroys.Remove(d);
					now.Add(d.Key);
				}
			foreach (Object o in now)
				DestroyNow(o);
		}

		// Scenes.
		internal static void RequestLoad(string name)
		{
			int index;
			if (!sceneIndexes.TryGetValue(name, out index))
				throw new ArgumentException("Scene '" + name + "' is not registered");
			pendingLoad = index;
		}

		internal static void RequestLoad(int index)
		{
			if (!sceneBuilders.ContainsKey(index))
				throw new ArgumentException("Scene " + index + " is not registered");
			pendingLoad = index;
		}

		/// <summary>Loads a scene at once: what is not kept on load is destroyed, then the builder runs.</summary>
		public static void Load(string name)
		{
			RequestLoad(name);
			LoadPending();
		}

		static void LoadPending()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject go in LiveObjects.Where(o => o.transform.parent == null && !o.keptOnLoad))
				DestroyNow(go);
			objects.RemoveAll(o => o.isPrefab);
			components.RemoveAll(c => c.gameObject.isPrefab);
			List<Component> survivors = components.Where(c => !c.destroyed).ToList();
			GUI.Reset();
			LoadedScene = sceneNames[index];
			int first = sequence;
			loading++;
			try
			{
				sceneBuilders[index]();
			}
			finally
			{
				loading--;
			}
			AwakeAll(components.Where(c => c.order > first && !c.gameObject.isPrefab).ToList());
			RunDestroys();
			foreach (MonoBehaviour mb in survivors.OfType<MonoBehaviour>())
				if (!mb.destroyed)
					Send(mb, "OnLevelWasLoaded", index);
		}

		// The frame.
		static List<MonoBehaviour> Running(bool needStarted)
		{
			return components.OfType<MonoBehaviour>()
				.Where(mb => !mb.destroyed && mb.enabled && mb.awoken && (mb.started || !needStarted) && mb.gameObject.activeInHierarchy && !mb.gameObject.isPrefab)
				.ToList();
		}

		static void SendAll(string message, List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
					Send(mb, message);
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Running(false).Where(m => !m.started))
				{
					if (mb.destroyed || mb.started) continue;
					mb.started = true;
					any = true;
					Send(mb, "Start");
				}
			}
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.Advance(FrameLength);
			Input.NextFrame();
			RunStarts();
			Input.SendMouseEvents();
			// Exactly one FixedUpdate per frame of FrameLength, and none while timeScale is 0.
			// Unity runs FixedUpdate zero or more times per frame to keep its fixed timestep apart
			// from the frame rate.
			if (Time.timeScale > 0f)
				SendAll("FixedUpdate", Running(true));
			RunStarts();
			// No LateUpdate is sent anywhere in this loop, unlike Unity, which sends it after
			// every Update pass.
			SendAll("Update", Running(true));
			RunInvokes();
			foreach (Component c in components.Where(c => !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.isPrefab).ToList())
				c.EngineUpdate(Time.deltaTime);
			LeanTween.Advance(Time.deltaTime);
			RunStarts();
			GUI.BeginPass();
			// OnGUI runs once per frame here; Unity calls it at least twice per frame, for layout
			// and repaint, and again for input events.
			SendAll("OnGUI", Running(true));
			GUI.EndPass();
			RunDestroys();
			if (pendingLoad >= 0)
				LoadPending();
		}

		/// <summary>Presses a key: down one frame, held that long, then up; runs those frames.</summary>
		public static void Key(KeyCode key, float holdSeconds)
		{
			Input.Press(key, Math.Max(1, (int)Math.Round(holdSeconds / FrameLength)));
			while (Input.Busy && !QuitRequested)
				Step();
		}

		/// <summary>The mouse enters, presses, releases and leaves the object; runs those frames.</summary>
		public static void Click(GameObject target)
		{
			Input.Click(target, WorldToScreen(target.transform.position));
			while (Input.Busy && !QuitRequested)
				Step();
		}

		/// <summary>An orthographic camera of size 5 at the origin.</summary>
		static Vector3 WorldToScreen(Vector3 p)
		{
			float aspect = (float)ScreenWidth / ScreenHeight;
			return new Vector3((p.x / (5f * aspect) + 1f) / 2f * ScreenWidth, (p.y / 5f + 1f) / 2f * ScreenHeight, 0f);
		}

		/// <summary>Runs the frames of that many seconds, or until the program quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameLength);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Step();
		}
	}
}
