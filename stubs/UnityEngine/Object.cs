// Stand-in for Unity 4's UnityEngine: objects, game objects, components and messages.
// Not Unity: a plain replacement written from what src/ calls, so that the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary> Base of everything the engine owns; a destroyed one compares equal to null. </summary>
	public class Object
	{
		string m_name = string.Empty;
		internal bool destroyed;
		static int lastId;
		readonly int id = ++lastId;

		public int GetInstanceID() { return id; }

		public virtual string name { get { return m_name; } set { m_name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null); }

		/// <summary> Carried out at the end of the frame. </summary>
		public static void Destroy(Object obj) { if (obj) Host.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj) Host.DestroyNow(obj); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		/// <summary>
		/// Any int is accepted here; Unity requires a layer in the range 0 to 31.
		/// </summary>
		public int layer;
		public bool isStatic;
		/// <summary>
		/// Any string is accepted here; Unity logs an error when a tag that is not defined in its
		/// tag manager is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public GameObject(string name) : this(name, Host.buildingAsset > 0) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary> Finds the class by name in the game's assembly (Assembly-CSharp) or the engine's. </summary>
		public Component AddComponent(string className)
		{
			Type t = Host.FindType(className);
			if (t == null) { Debug.LogError("AddComponent asking for invalid class name '" + className + "'"); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!isAsset) Host.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return (T)c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) list.Add((T)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list) where T : Component
		{
			if (!g) return;
			list.AddRange(g.GetComponents<T>());
			foreach (Transform child in g.transform.children) Collect(child.gameObject, list);
		}

		/// <summary> Calls the method on every component that has it; Unity logs an error when none has. </summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }
		internal void SendMessage(string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (!c.destroyed && Host.Invoke(c, methodName, value, hasValue)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } internal set { m_gameObject = value; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (!gameObject.isAsset) Host.Invoke(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Here it holds only the host's awake and start flags; Unity's MonoBehaviour also has
		/// members such as StartCoroutine and Invoke.
		/// </summary>
		[NonSerialized] internal bool awoken, started;
	}

	/// <summary> Copies a game object tree the way Instantiate does: serialized fields copied, references inside the tree pointed at the copies. </summary>
	static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("Instantiate was handed no object.");
			GameObject root = original is Component ? ((Component)original).gameObject : original as GameObject;
			// An object that is neither a game object nor a component comes back as the same
			// instance here, where Unity's Instantiate returns a new copy.
			if (root == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject copy = CopyTree(root, null, map, made);
			copy.name = root.name + "(Clone)";
			foreach (Component c in made) CopyFields(((Component)FindSource(map, c)), c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Component c in made) if (!copy.isAsset) Host.Awake(c);
			return map[original];
		}

		static Object FindSource(Dictionary<Object, Object> map, Object copy)
		{
			foreach (KeyValuePair<Object, Object> kv in map) if (ReferenceEquals(kv.Value, copy)) return kv.Key;
			return null;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject dst = new GameObject(src.name, Host.buildingAsset > 0);
			dst.layer = src.layer; dst.isStatic = src.isStatic; dst.tag = src.tag;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.SetLocal(src.transform);
			if (parent != null) dst.transform.SetParentKeepLocal(parent);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = dst;
				dst.components.Add(n);
				map[c] = n;
				made.Add(n);
			}
			foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, dst.transform, map, made);
			return dst;
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		internal static IEnumerable<FieldInfo> Fields(Type t, Type stop)
		{
			for (; t != null && t != stop; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType(), typeof(Component)))
				if (f.DeclaringType.Namespace == "UnityEngine" ? !f.IsDefined(typeof(NonSerializedAttribute), false) : IsSerialized(f))
					f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
		}

		static object CopyValue(object v, Type declared, Dictionary<Object, Object> map)
		{
			// A null field stays null here; Unity's serializer turns a null serializable class,
			// array or list into a new empty instance.
			if (v == null) return null;
			Type t = v.GetType();
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			// Delegates are handed over as they are here; Unity does not serialize delegate
			// fields, so its clones do not get the original's value.
			if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)v;
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in l) n.Add(CopyValue(e, t.GetGenericArguments()[0], map));
				return n;
			}
			if (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false))
			{
				if (t.IsValueType && t.Namespace == "UnityEngine") return v;
				object n = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
				foreach (FieldInfo f in Fields(t, null))
					if (!f.IsStatic && (t.Namespace == "UnityEngine" || IsSerialized(f))) f.SetValue(n, CopyValue(f.GetValue(v), f.FieldType, map));
				return n;
			}
			// Other types, such as a Dictionary, end up shared by the original and the copy here;
			// Unity does not serialize them, so its copy keeps what its own construction set.
			return v;
		}
	}
}
