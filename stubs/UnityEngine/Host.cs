// Stand-in for Unity 4's player loop: the calls that the start (host/) and the tests use to drive
// the game's scripts, and the message dispatch that Unity does by name. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static int buildingAsset;
		static List<MonoBehaviour> pendingAwake;
		static string levelToLoad;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary> The host's fixed step in seconds; Time.deltaTime is this times Time.timeScale. </summary>
		public static float step = 1f / 30f;
		public static int frameCount { get; private set; }

		/// <summary> Every live game object, in creation order. </summary>
		public static IList<GameObject> Objects { get { return objects.Where(g => g).ToList(); } }

		/// <summary> Builds a prefab: objects made in build are assets (no Awake, not in the scene) until instantiated. </summary>
		public static GameObject RegisterPrefab(string path, Func<GameObject> build)
		{
			buildingAsset++;
			try { GameObject g = build(); prefabs[path] = g; return g; }
			finally { buildingAsset--; }
		}
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary> Builds objects the way a scene loads: inspector values are set in build, Awake comes after (a build within a build wakes its own at its end). </summary>
		public static void Build(Action build)
		{
			List<MonoBehaviour> outer = pendingAwake;
			pendingAwake = new List<MonoBehaviour>();
			try { build(); }
			finally
			{
				List<MonoBehaviour> list = pendingAwake;
				pendingAwake = null;
				foreach (MonoBehaviour m in list) Awake(m);
				pendingAwake = outer;
			}
		}

		/// <summary> Ends the scene that is loaded and builds the one registered under that name. </summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject g in objects.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
			objects.Clear();
			destroyQueue.Clear();
			Application.loadedLevelName = name;
			Build(build);
		}

		/// <summary> Clears everything: the scene, the registries and the static engine state. </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
			objects.Clear(); destroyQueue.Clear(); prefabs.Clear(); scenes.Clear();
			levelToLoad = null; frameCount = 0;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
			Application.loadedLevelName = string.Empty; Application.quitRequested = false;
			Input.Reset(); GUI.Reset(); Physics.Reset(); UIButtonMessage.Reset();
			AudioSource.played.Clear(); Graphics.handed.Clear();
		}

		internal static void RequestLoad(string name) { levelToLoad = name; }

		/// <summary> One frame: Start, Update, animation, physics, LateUpdate, OnGUI, image effects, then destroys and level loads. </summary>
		public static void Step()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			UIButtonMessage.SendPresses();
			foreach (MonoBehaviour m in Live()) if (!m.started) { m.started = true; Invoke(m, "Start", null, false); }
			foreach (MonoBehaviour m in Live()) Invoke(m, "Update", null, false);
			Animation.StepAll(Time.deltaTime);
			Physics.Simulate(Time.deltaTime);
			foreach (MonoBehaviour m in Live()) Invoke(m, "LateUpdate", null, false);
			GUI.BeginFrame();
			foreach (MonoBehaviour m in Live()) Invoke(m, "OnGUI", null, false);
			Camera.RenderAll();
			EndFrame();
		}

		internal static void EndFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list) if (o) DestroyNow(o);
			}
			objects.RemoveAll(g => !g);
			if (levelToLoad != null) { string n = levelToLoad; levelToLoad = null; LoadScene(n); }
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && !m.destroyed && m.enabled && m.awoken) yield return m;
				}
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.awoken) return;
			if (pendingAwake != null) { pendingAwake.Add(m); return; }
			m.awoken = true;
			Invoke(m, "Awake", null, false);
			if (m.enabled) Invoke(m, "OnEnable", null, false);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray()) DestroyComponent(c);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (obj is Component && !(obj is Transform)) { DestroyComponent((Component)obj); ((Component)obj).gameObject.components.Remove((Component)obj); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && m.awoken)
			{
				if (m.enabled) Invoke(m, "OnDisable", null, false);
				Invoke(m, "OnDestroy", null, false);
			}
			c.destroyed = true;
		}

		/// <summary> Calls a message method by name (public or private, in the class or a base); false when it has none. </summary>
		internal static bool Invoke(Component c, string name, object value, bool hasValue)
		{
			MethodInfo mi = Find(c.GetType(), name, 1);
			if (mi == null) return false;
			ParameterInfo[] ps = mi.GetParameters();
			Call(c, mi, ps.Length == 0 ? null : new object[] { hasValue || !ps[0].ParameterType.IsValueType ? value : Activator.CreateInstance(ps[0].ParameterType) });
			return true;
		}
		/// <summary> A message with several arguments (OnRenderImage). </summary>
		internal static bool Invoke(Component c, string name, object[] args)
		{
			MethodInfo mi = Find(c.GetType(), name, args.Length);
			if (mi == null || mi.GetParameters().Length != args.Length) return false;
			Call(c, mi, args);
			return true;
		}
		static void Call(Component c, MethodInfo mi, object[] args)
		{
			try { mi.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		static MethodInfo Find(Type type, string name, int most)
		{
			string key = type.FullName + "::" + name + most;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= most && !mi.IsAbstract) { found = mi; break; }
			methods[key] = found;
			return found;
		}

		/// <summary> A component class by name, in the game's assembly (Assembly-CSharp, which holds the engine's stand-in too). </summary>
		internal static Type FindType(string className)
		{
			Assembly a = typeof(Host).Assembly;
			Type t = a.GetType(className) ?? a.GetTypes().FirstOrDefault(x => x.Name == className && typeof(Component).IsAssignableFrom(x));
			return t != null && typeof(Component).IsAssignableFrom(t) ? t : null;
		}
	}
}
