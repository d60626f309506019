// Stand-in for Unity 4's legacy Animation and AudioSource: clips have a length, states advance with the
// frame and send their AnimationEvents by name; a sound plays for its clip's length. Not Unity: nothing is
// sampled or heard, a plain replacement written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public float frameRate = 30f;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public bool enabled;
		[NonSerialized] internal bool fresh;
		public float normalizedTime { get { return clip.length > 0 ? time / clip.length : 0; } set { time = value * clip.length; } }
	}

	public class Animation : Behaviour
	{
		public List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}
		/// <summary> A new clip made of the frames firstFrame..lastFrame of clip. </summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
		{
			AnimationClip part = new AnimationClip { name = newName, frameRate = clip.frameRate };
			part.length = Math.Max(0, lastFrame - firstFrame) / clip.frameRate;
			float from = firstFrame / clip.frameRate;
			foreach (AnimationEvent e in clip.events.Where(e => e.time >= from && e.time <= from + part.length))
				part.events.Add(new AnimationEvent { time = e.time - from, functionName = e.functionName, intParameter = e.intParameter });
			AddClip(part, newName);
		}
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

		/// <summary> Stops the others; a state that is already playing goes on without rewinding. </summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states) if (o != s) Stop(o);
			if (!s.enabled) { s.enabled = true; s.fresh = true; }
			return true;
		}
		/// <summary>
		/// fadeLength is ignored in this stub, so the switch happens at once as with Play, unlike
		/// Unity, which blends the states over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0; }
		public void Rewind() { foreach (AnimationState s in states) { s.time = 0; s.fresh = true; } }

		internal static void StepAll(float dt)
		{
			foreach (Animation a in Host.objects.Where(g => g).SelectMany(g => g.GetComponents<Animation>()).ToList())
				if (a.enabled) foreach (AnimationState s in a.states.ToList()) if (s.enabled) a.Advance(s, dt);
		}

		void Advance(AnimationState s, float dt)
		{
			float len = s.clip.length, from = s.time, to = s.time + dt * s.speed;
			bool fresh = s.fresh;
			s.fresh = false;
			WrapMode mode = s.wrapMode == WrapMode.Default ? WrapMode.Once : s.wrapMode;
			bool ends = mode == WrapMode.Once && (s.speed >= 0 ? to >= len : to <= 0);
			if (mode == WrapMode.Once || mode == WrapMode.ClampForever) to = Math.Max(0, Math.Min(len, to));
			s.time = to;
			Fire(s, from, to, fresh, mode);
			if (ends && this && s.time == to) Stop(s);
		}

		/// <summary> Sends each event whose time is passed between from and to (wrapped for Loop and PingPong). </summary>
		void Fire(AnimationState s, float from, float to, bool fresh, WrapMode mode)
		{
			float len = s.clip.length;
			if (len <= 0 || from == to && !fresh) return;
			float lo = Math.Min(from, to), hi = Math.Max(from, to);
			bool cycles = mode == WrapMode.Loop || mode == WrapMode.PingPong;
			int first = cycles ? (int)Math.Floor(lo / len) : 0, last = cycles ? (int)Math.Floor(hi / len) : 0;
			List<Tuple<float, AnimationEvent>> due = new List<Tuple<float, AnimationEvent>>();
			for (int k = first; k <= last; k++)
				foreach (AnimationEvent e in s.clip.events)
				{
					float t = mode == WrapMode.PingPong && (k & 1) == 1 ? (k + 1) * len - e.time : k * len + e.time;
					if (t > lo && t <= hi || fresh && t == from) due.Add(Tuple.Create(t, e));
				}
			foreach (Tuple<float, AnimationEvent> d in (to >= from ? due.OrderBy(d => d.Item1) : due.OrderByDescending(d => d.Item1)).ToList())
			{
				if (!this) return;
				Send(d.Item2);
			}
		}

		void Send(AnimationEvent e)
		{
			bool received = false;
			foreach (Component c in gameObject.components.ToArray())
			{
				if (c.destroyed) continue;
				System.Reflection.MethodInfo mi = null;
				for (Type t = c.GetType(); t != null && mi == null; t = t.BaseType)
					mi = t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == e.functionName && m.GetParameters().Length <= 1);
				if (mi == null) continue;
				received = true;
				// A receiver whose one parameter is neither int nor AnimationEvent gets null in
				// this stub, unlike Unity, whose events also carry float, string and object
				// parameters for such receivers.
				object arg = null;
				Type p = mi.GetParameters().Length == 1 ? mi.GetParameters()[0].ParameterType : null;
				if (p == typeof(int)) arg = e.intParameter;
				else if (p == typeof(AnimationEvent)) arg = e;
				try { mi.Invoke(c, p == null ? null : new[] { arg }); }
				catch (System.Reflection.TargetInvocationException x) { Debug.LogException(x.InnerException); }
			}
			if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver!");
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float playingUntil = -1;
		/// <summary> Every sound that any source started, in order, for the host's and the tests' eyes. </summary>
		public static readonly List<string> played = new List<string>();
		public bool isPlaying { get { return Time.time < playingUntil; } }
		public void Play() { if (clip != null) Begin(clip); }
		public void PlayOneShot(AudioClip clip) { if (clip != null) Begin(clip); }
		void Begin(AudioClip c)
		{
			playingUntil = Math.Max(playingUntil, Time.time + c.length);
			played.Add(c.name);
		}
	}
}
