// A plain stand-in for the engine, written from the scripts' calls: objects, their components and
// their place in the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661 // == compares as the engine does; Equals stays by reference

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>A destroyed object compares equal to null and converts to false.</summary>
		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || (!a && !b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>Copies the whole hierarchy with every component's fields; references inside the
		/// copy point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be given here; a component throws InvalidCastException,
			// whereas Unity copies the component's object and returns the copy's component.
			GameObject copy = Copy((GameObject)original, null, map);
			foreach (Object o in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList()) {
				for (Type t = o.GetType(); t != typeof(object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(o);
						if (v is Object[] array) {
							var a = (Array)array.Clone();
							for (int i = 0; i < a.Length; i++) { a.SetValue(Remap(a.GetValue(i), map), i); }
							f.SetValue(o, a);
						} else {
							f.SetValue(o, Remap(v, map));
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static object Remap(object v, Dictionary<object, object> map) {
			object to;
			return v != null && map.TryGetValue(v, out to) ? to : v;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map) {
			var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.rotation = g.transform.rotation;
			c.transform.localScale = g.transform.localScale;
			foreach (Component k in g.components.Skip(1)) {
				var n = (Component)k.MemberwiseClone();
				if (n is MonoBehaviour m) { m.awoken = m.started = false; }
				if (n is Animator a) { a.bools = new Dictionary<string, bool>(a.bools); }
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform child in g.transform.children) { Copy(child.gameObject, c.transform, map); }
			return c;
		}

		/// <summary>Carried out later: at the end of the physics step or the frame.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(Tuple.Create(Time.time + t, obj)); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		/// <summary>Set by the start on a prefab's root: it stays outside the scene.</summary>
		public bool prefab;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene {
			get {
				Transform t = transform;
				while (t.parent != null) { t = t.parent; }
				return !destroyed && !t.gameObject.prefab;
			}
		}

		/// <summary>
		/// Awake is not called here but on the next frame, unlike Unity, which calls it during
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			if (destroyed) { throw new NullReferenceException("The object of type 'GameObject' has been destroyed"); }
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Inactive objects are searched too, unlike Unity, which by default returns only
		/// components on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			T c = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (c != null) { break; }
				c = child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>
		/// A slash in the name is matched literally, unlike Unity, which reads it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	/// <summary>A script: the frame loop sends it its messages by name.</summary>
	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(Tuple.Create(Time.time + time, this, methodName));
		}
	}

	/// <summary>A child's position is its parent's plus its own local offset; rotation and scale
	/// are the object's own.</summary>
	public class Transform : Component {
		Transform _parent;
		Quaternion _rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return _parent; }
			// Setting parent keeps localPosition, so the world position moves, unlike Unity, which
			// keeps the world position.
			set {
				if (_parent != null) { _parent.children.Remove(this); }
				_parent = value;
				if (value != null) { value.children.Add(this); }
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>A zero quaternion reads back as the identity.</summary>
		public Quaternion rotation {
			get { return _rotation; }
			set { _rotation = value.x == 0 && value.y == 0 && value.z == 0 && value.w == 0 ? Quaternion.identity : value; }
		}
	}
}
