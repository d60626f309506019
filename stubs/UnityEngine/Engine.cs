// Stand-in for Unity 4's UnityEngine: Time, Debug, Random, Application, Resources, Input, Screen and GUI.
// Not Unity: a plain replacement written from what src/ calls; the host sets what the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		/// <summary> Where the logs go; the host prints them. </summary>
		public static Action<string, string> Logged = (kind, text) => Console.WriteLine(kind + text);
		public static void Log(object message) { Logged("", Convert.ToString(message)); }
		public static void LogWarning(object message) { Logged("Warning: ", Convert.ToString(message)); }
		public static void LogError(object message) { Logged("Error: ", Convert.ToString(message)); }
		public static void LogException(Exception e) { Logged("Exception: ", e.ToString()); }
	}

	public static class Random
	{
		public static System.Random source = new System.Random();
		/// <summary> min inclusive, max exclusive. </summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		/// <summary> min and max inclusive. </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown, Hungarian = Hugarian
	}

	public static class Application
	{
		public static string dataPath = string.Empty;
		public static string persistentDataPath = string.Empty;
		public static string loadedLevelName { get; internal set; }
		public static bool isPlaying = true;
		/// <summary> The machine's UI language, by its language's English name (English for a locale with no language, such as C); Unknown when the enum lacks it. </summary>
		public static SystemLanguage systemLanguage = System.Globalization.CultureInfo.CurrentUICulture.Equals(System.Globalization.CultureInfo.InvariantCulture) ? SystemLanguage.English : Enum.TryParse(new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
		public static bool quitRequested { get; internal set; }
		/// <summary> The level is loaded at the end of the frame, as in Unity. </summary>
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void Quit() { quitRequested = true; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Type> art = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
		{
			{ ".anim", typeof(AnimationClip) }, { ".wav", typeof(AudioClip) }, { ".mat", typeof(Material) }
		};

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		/// <summary> A registered prefab (or one of its components), else a file under Assets/Resources: text as a TextAsset, art as a blank placeholder. </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object registered;
			if (Host.prefabs.TryGetValue(path, out registered))
			{
				if (systemTypeInstance.IsInstanceOfType(registered)) return registered;
				GameObject g = registered as GameObject;
				if (g != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
					return g.components.FirstOrDefault(c => systemTypeInstance.IsInstanceOfType(c));
				return null;
			}
			string file = FindFile(path);
			if (file == null) return null;
			Type kind;
			if (!art.TryGetValue(Path.GetExtension(file), out kind)) kind = typeof(TextAsset);
			if (!systemTypeInstance.IsAssignableFrom(kind)) return null;
			string name = Path.GetFileNameWithoutExtension(file);
			if (kind == typeof(TextAsset)) return new TextAsset { name = name, text = File.ReadAllText(file) };
			Object made = (Object)Activator.CreateInstance(kind, true);
			made.name = name;
			return made;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string stem = Path.GetFileName(full);
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary> Keys and touches are set by the host for each frame; Down and Up are true in the frame they change. </summary>
	public static class Input
	{
		static HashSet<string> next = new HashSet<string>(), now = new HashSet<string>(), before = new HashSet<string>();
		static Touch[] nextTouches = new Touch[0];
		public static Touch[] touches { get; private set; }
		public static int touchCount { get { return touches.Length; } }

		/// <summary> The keys held in the next frame (names as Unity's: "a", ",", "escape"). </summary>
		public static void SetKeys(IEnumerable<string> keys) { next = new HashSet<string>(keys.Select(k => k.ToLowerInvariant())); }
		public static void SetTouches(params Vector2[] positions) { nextTouches = positions.Select(p => new Touch { position = p }).ToArray(); }
		internal static void BeginFrame() { before = now; now = next; touches = nextTouches; }
		internal static void Reset() { next = new HashSet<string>(); now = new HashSet<string>(); before = new HashSet<string>(); nextTouches = new Touch[0]; touches = nextTouches; }

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }
		public static bool GetKeyDown(string name) { name = name.ToLowerInvariant(); return now.Contains(name) && !before.Contains(name); }
		public static bool GetKeyUp(string name) { name = name.ToLowerInvariant(); return !now.Contains(name) && before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	/// <summary> Immediate-mode GUI: what OnGUI draws is kept for the host; a button is true in the frame the host clicks its text. </summary>
	public static class GUI
	{
		static HashSet<string> nextClicks = new HashSet<string>(), clicks = new HashSet<string>();
		public static readonly List<string> drawn = new List<string>();
		public static void Click(string text) { nextClicks.Add(text); }
		internal static void BeginFrame() { clicks = nextClicks; nextClicks = new HashSet<string>(); drawn.Clear(); }
		internal static void Reset() { nextClicks.Clear(); clicks.Clear(); drawn.Clear(); }

		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static bool Button(Rect position, string text) { drawn.Add("Button: " + text); return clicks.Contains(text); }
		public static bool Toggle(Rect position, bool value, string text)
		{
			drawn.Add("Toggle: " + text + "=" + value);
			return clicks.Contains(text) ? !value : value;
		}
		public static string TextField(Rect position, string text) { drawn.Add("TextField: " + text); return text; }
	}
}
