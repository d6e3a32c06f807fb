// Stand-in for the Unity engine: objects, the scene's hierarchy and the script messages that the engine sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal static List<GameObject> doomed = new List<GameObject>();

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (obj != null && !doomed.Contains(obj)) doomed.Add((GameObject)obj); }

		// A deep copy of a GameObject with its children and components; references inside the copy point at the copy.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; Unity's Instantiate also takes a component,
			// which gives an InvalidCastException in this stub.
			GameObject copy = ((GameObject)original).Copy(null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			GameObject.roots.Add(copy);
			copy.Wake();
			return copy;
		}

		internal static void Flush()
		{
			foreach (GameObject g in doomed.ToList())
			{
				// Only OnDisable is sent; Unity also sends OnDestroy to the destroyed scripts.
				foreach (Behaviour b in g.Tree().SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.enabled).ToList())
					b.Message("OnDisable");
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				else GameObject.roots.Remove(g);
			}
			doomed.Clear();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		bool active = true;

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = Attach(new Transform());
			if (inScene) roots.Add(this);
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
			if (activeInHierarchy && roots.Contains(transform.root.gameObject)) Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			// Inactive children are searched too, unlike Unity's default.
			return GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		// Calls the method on each component that has it, whatever its access.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component takes is ignored here, while Unity logs an error by
			// default.
			foreach (Component c in components.ToList())
				if (value == null) c.Message(methodName); else c.Message(methodName, value);
		}

		public static GameObject Find(string name) { return All().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return All().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		// The active objects of the scene, parents before children.
		internal static IEnumerable<GameObject> All() { return roots.ToList().SelectMany(r => r.Tree()); }

		internal IEnumerable<GameObject> Tree()
		{
			if (!active) yield break;
			yield return this;
			foreach (Transform t in transform.children.ToList())
				foreach (GameObject g in t.gameObject.Tree()) yield return g;
		}

		static void Wake(Component c)
		{
			if (!(c is Behaviour b)) return;
			b.Message("Awake");
			if (b.enabled) b.Message("OnEnable");
		}

		internal void Wake()
		{
			foreach (GameObject g in Tree().ToList())
				foreach (Component c in g.components.ToList()) Wake(c);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false) { tag = tag, active = active };
			Transform t = copy.transform;
			map[this] = copy;
			map[transform] = t;
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			t.parentTransform = parent;
			if (parent != null) parent.children.Add(t);
			foreach (Component c in components.Skip(1)) copy.components.Add((Component)(map[c] = c.Clone()));
			foreach (Transform child in transform.children) child.gameObject.Copy(t, map);
			return copy;
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		internal Component Clone()
		{
			var c = (Component)MemberwiseClone();
			if (c is Behaviour b) b.started = false;
			return c;
		}

		// A script message: an exception is printed, as the engine's console does, and play goes on.
		internal void Message(string method, params object[] args)
		{
			string key = GetType().FullName + "." + method + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(i => i.Name == method && i.GetParameters().Length == args.Length);
			try { m?.Invoke(this, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Local values are kept when the parent changes.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Unity's parent setter keeps the world position instead.
				if (parentTransform != null) parentTransform.children.Remove(this); else GameObject.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null) value.children.Add(this); else GameObject.roots.Add(gameObject);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation.eulerAngles = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public Vector3 TransformPoint(Vector3 point)
		{
			point = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? point : parentTransform.TransformPoint(point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parentTransform != null) point = parentTransform.InverseTransformPoint(point);
			point = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(point.x / localScale.x, point.y / localScale.y, point.z / localScale.z);
		}
	}
}
