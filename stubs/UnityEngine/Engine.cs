// A plain stand-in for the engine, written from the scripts' calls: the one scene, the frame loop
// that sends the scripts their messages, and plain 2D physics with no gravity and no collision
// response. The start lays out the scene and calls Play to let game time run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The length of a frame and of a physics step, in seconds.</summary>
		public const float Step = 0.02f;

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Tuple<float, Object>> destroys = new List<Tuple<float, Object>>();
		internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static float steps;

		/// <summary>The active objects of the scene, prefabs left out.</summary>
		public static IEnumerable<GameObject> scene {
			get { return all.Where(g => g.inScene && g.activeInHierarchy).ToList(); }
		}

		/// <summary>Empties the scene and sets time back, for a new level.</summary>
		public static void Reset() {
			all.Clear();
			destroys.Clear();
			invokes.Clear();
			touching.Clear();
			steps = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
		}

		/// <summary>Plays the given seconds of frames.</summary>
		public static void Play(float seconds) {
			for (int n = Math.Max(1, (int)Math.Round(seconds / Step)); n > 0; n--) { Frame(); }
		}

		static void Frame() {
			float dt = Step * Time.timeScale;
			StartNew();
			for (steps += Time.timeScale; steps >= 0.999f; steps--) {
				Time.deltaTime = Step;
				Send("FixedUpdate");
				Simulate();
				Flush();
				StartNew();
			}
			Time.deltaTime = dt;
			Time.time += dt;
			Send("Update");
			foreach (var i in invokes.Where(i => i.Item1 <= Time.time).ToList()) {
				invokes.Remove(i);
				if (i.Item2) { Call(i.Item2, i.Item3); }
			}
			Flush();
		}

		/// <summary>The components of a kind on the active objects of the scene.</summary>
		public static List<T> Components<T>() where T : Component {
			return scene.SelectMany(g => g.components.OfType<T>()).ToList();
		}

		/// <summary>Awake and then Start, once each, for active behaviours that have not had them.</summary>
		static void StartNew() {
			List<MonoBehaviour> fresh;
			while ((fresh = Components<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0) {
				foreach (MonoBehaviour b in fresh.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
				foreach (MonoBehaviour b in fresh.Where(b => b && b.gameObject.activeInHierarchy)) { b.started = true; Call(b, "Start"); }
			}
		}

		static void Send(string message) {
			foreach (MonoBehaviour b in Components<MonoBehaviour>()) {
				if (b.started && b && b.gameObject.activeInHierarchy) { Call(b, message); }
			}
		}

		static void Send(GameObject g, string message, Collider2D other) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) { Call(b, message, other); }
		}

		/// <summary>Calls a script's method by name, private ones included; what it throws is logged
		/// and the frame goes on.</summary>
		public static void Call(MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) { return; }
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		/// <summary>Carries out the destroys that are due.</summary>
		static void Flush() {
			foreach (var d in destroys.Where(d => d.Item1 <= Time.time).ToList()) {
				destroys.Remove(d);
				Remove(d.Item2);
			}
		}

		static void Remove(Object o) {
			o.destroyed = true;
			if (!(o is GameObject g)) {
				if (o is Component c) { c.gameObject.components.Remove(c); }
				return;
			}
			foreach (Transform child in g.transform.children.ToList()) { Remove(child.gameObject); }
			foreach (Component c in g.components) { c.destroyed = true; }
			g.transform.parent = null;
			all.Remove(g);
		}

		static Rigidbody2D Body(Collider2D c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				if (t.rigidbody2D) { return t.rigidbody2D; }
			}
			return null;
		}

		/// <summary>One physics step: forces change velocities, velocities move bodies, and then the
		/// trigger messages go to the pairs that overlap.</summary>
		static void Simulate() {
			foreach (Rigidbody2D r in Components<Rigidbody2D>()) {
				r.velocity = r.velocity + r.force / r.mass * Step;
				r.force = new Vector2(0, 0);
				r.transform.position = r.transform.position + (Vector3)(r.velocity * Step);
			}
			List<Collider2D> cs = Components<Collider2D>();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					Collider2D a = cs[i], b = cs[j];
					if (!(a.isTrigger || b.isTrigger) || (Body(a) == null && Body(b) == null) || !Overlap(a, b)) { continue; }
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			}
			foreach (var gone in touching.Where(p => !now.Contains(p) && cs.Contains(p.Item1) && cs.Contains(p.Item2))) {
				Send(gone.Item1.gameObject, "OnTriggerExit2D", gone.Item2);
				Send(gone.Item2.gameObject, "OnTriggerExit2D", gone.Item1);
			}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			return ((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude < ((CircleCollider2D)a).radius + ((CircleCollider2D)b).radius;
		}

		/// <summary>The collider under the point that is nearest the camera (smallest z).</summary>
		internal static Collider2D Under(Vector2 point, int layerMask) {
			return Components<Collider2D>()
				.Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && ((Vector2)c.transform.position - point).magnitude <= ((CircleCollider2D)c).radius)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}
	}
}
