// The start: does Unity's part for the game's scripts. It registers what the code loads by name,
// loads the first stage, runs one frame per line of standard input, and prints the scene at the end.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Start
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Game.Open(args.Length > 0 ? args[0] : Game.FirstStage);
			string line;
			while (!Application.quitRequested && (line = Console.In.ReadLine()) != null)
				Game.Frame(line);
			Console.WriteLine(Game.Dump());
			return 0;
		}
	}

	/// <summary> What the start and the tests share: the registries, the scenes and one frame of input. </summary>
	public static partial class Game
	{
		public const string FirstStage = "Stage1";

		/// <summary> The repo's Assets folder (the repo's folder is written into the build). </summary>
		public static string AssetsPath()
		{
			string root = typeof(Game).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
				.Cast<System.Reflection.AssemblyMetadataAttribute>().First(a => a.Key == "RepoRoot").Value;
			return Path.GetFullPath(Path.Combine(root, "Assets")).Replace('\\', '/');
		}

		/// <summary> persistentDataPath: unless set (the tests set their own), one fixed folder, Persistent beside Assets. </summary>
		public static string PersistentPath;

		/// <summary> Engine state anew, the paths set, everything the code loads by name registered. </summary>
		public static void Setup()
		{
			Host.Reset();
			Application.dataPath = AssetsPath();
			Application.persistentDataPath = PersistentPath ?? Path.GetFullPath(Path.Combine(Application.dataPath, "..", "Persistent")).Replace('\\', '/');
			Directory.CreateDirectory(Application.persistentDataPath);
			RegisterData();
			RegisterFight();  // the effects that the characters' prefabs load
			RegisterCharacters();
			RegisterMotion();
			RegisterWorld();
			RegisterScreen();
			RegisterStage();
		}

		public static void Open(string scene)
		{
			Setup();
			Host.LoadScene(scene);
		}

		// Each area registers what its code loads by name in a file of its own (host/<Area>.cs).
		static partial void RegisterData();
		static partial void RegisterCharacters();
		static partial void RegisterMotion();
		static partial void RegisterFight();
		static partial void RegisterWorld();
		static partial void RegisterScreen();
		static partial void RegisterStage();

		/// <summary>
		/// One frame. The line's words are the keys held ("d", ",", "escape"), or: click:TEXT (a GUI button),
		/// press:NAME and release:NAME (an NGUI button, _ for a space), touch:X,Y (a touch at screen pixels).
		/// </summary>
		public static void Frame(string line)
		{
			string[] words = (line ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Input.SetKeys(words.Where(w => !w.Contains(":") || w == ":"));
			Input.SetTouches(words.Where(w => w.StartsWith("touch:")).Select(w => w.Substring(6).Split(','))
				.Select(p => new Vector2(float.Parse(p[0]), float.Parse(p[1]))).ToArray());
			foreach (string w in words.Where(w => w.StartsWith("click:"))) GUI.Click(w.Substring(6).Replace('_', ' '));
			foreach (string w in words.Where(w => w.StartsWith("press:"))) UIButtonMessage.Press(w.Substring(6).Replace('_', ' '), true);
			foreach (string w in words.Where(w => w.StartsWith("release:"))) UIButtonMessage.Press(w.Substring(8).Replace('_', ' '), false);
			Host.Step();
		}

		/// <summary> The renderer's stand-in: the scene as text. </summary>
		public static string Dump()
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.AppendLine("== Scene '" + Application.loadedLevelName + "' after " + Host.frameCount + " frames");
			foreach (GameObject g in Host.Objects.Where(g => g.transform.parent == null)) DumpTree(b, g.transform, 0);
			b.AppendLine("== GUI");
			foreach (string d in GUI.drawn) b.AppendLine(d);
			b.AppendLine("== Handed to the renderer");
			foreach (string d in Graphics.handed.Skip(Math.Max(0, Graphics.handed.Count - 5))) b.AppendLine(d);
			b.AppendLine("== Sounds played: " + string.Join(", ", AudioSource.played));
			return b.ToString();
		}

		/// <summary> What a character's parts show: the clip its Animation plays, its combo's keys (host/Characters.cs). </summary>
		static partial void DumpCharacter(System.Text.StringBuilder b, Transform t);

		static void DumpTree(System.Text.StringBuilder b, Transform t, int depth)
		{
			b.Append(new string(' ', depth * 2)).Append(t.name).Append(' ').Append(t.position.ToString());
			UILabel label = t.GetComponent<UILabel>();
			if (label != null) b.Append(" label \"").Append(label.text).Append('"').Append(t.localScale.x == 0 ? " at scale 0" : "");
			UISlider slider = t.GetComponent<UISlider>();
			if (slider != null) b.Append(" slider ").Append(slider.value.ToString("0.00"));
			UISprite sprite = t.GetComponent<UISprite>();
			if (sprite != null) b.Append(" sprite \"").Append(sprite.spriteName).Append('"');
			DumpCharacter(b, t);
			b.AppendLine();
			for (int i = 0; i < t.childCount; i++) DumpTree(b, t.GetChild(i), depth + 1);
		}
	}
}
