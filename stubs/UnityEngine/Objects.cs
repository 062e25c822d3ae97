// Stand-in for the Unity engine: objects, components, behaviours and transforms. Nothing is
// drawn; these hold the state the game's scripts read and write, and the host loop in Engine.cs
// calls their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static GameObject ObjectOf (Object o) { return o is Component ? ((Component)o).gameObject : (GameObject)o; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = ObjectOf(original);
			GameObject clone = Engine.Clone(source, null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake(clone);
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}

		public static void Destroy (Object obj) { Engine.MarkDestroyed(obj); }

		public static void DontDestroyOnLoad (Object target) {
			ObjectOf(target).transform.root.gameObject.kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject g in Engine.Live())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public override string ToString () { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true, kept, prefab, destroyed;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy {
			get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeFlag = value;
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent (Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component[] GetComponents () { return components.ToArray(); }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		// Calls the named message on every script of this object, as the engine's SendMessage does.
		public void SendMessage (string methodName, params object[] args) {
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, args);
		}

		// Finds an active object by name, or by a path of names such as "Button - Reload/Sprite".
		public static GameObject Find (string name) { return Engine.Find(name, false); }

		/// <summary>
		/// A tag that is not defined matches nothing here and gives an empty array, unlike Unity,
		/// which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Only the getter is overridden, so setting name on a component stores it in the
		/// component's own field while the getter still returns the GameObject's name; in Unity,
		/// setting a component's name renames its GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public override string ToString () { return GetType().Name; }
	}

	public class Behaviour : Component {
		bool enabledFlag = true;
		/// <summary>
		/// Setting enabled only stores the flag in this stub, whereas Unity also sends OnEnable or
		/// OnDisable to a MonoBehaviour on an active object.
		/// </summary>
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the routine to its first yield now; the host loop resumes it later.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.Step(c);
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}
	}

	public enum Space { Self }

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// Position and rotation keep their world values across the change, but localScale is
			// left as it was, whereas Unity also adjusts it to keep the world scale.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get {
				if (parentTransform == null) return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set {
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

		public void Rotate (Vector3 eulers, Space relativeTo) { localRotation = localRotation * Quaternion.Euler(eulers); }

		// Finds a child by name or by a path of child names; inactive children count.
		public Transform Find (string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild (string path) { return Find(path); }

		public override string ToString () {
			return string.Format("Transform position={0} rotation={1} scale={2}", position, rotation, localScale);
		}
	}
}
