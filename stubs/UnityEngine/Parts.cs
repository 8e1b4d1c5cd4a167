// A plain stand-in for the engine, written from the scripts' calls: time, input, the log, 2D
// physics parts, the camera, and the animation, sound and sprite parts, which keep their values
// but draw and play nothing: there is no renderer and no sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		/// <summary>Game time since the level began.</summary>
		public static float time;
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The start sets what is pressed and touched for the frames it plays.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void Clear() {
			mouseDown = false;
			keys.Clear();
			touches.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public struct RaycastHit { }

	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D {
		/// <summary>The scripts' rays run along z, so this answers the collider under the origin's x
		/// and y that is nearest the camera.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) {
			return new RaycastHit2D { collider = Engine.Under(origin, layerMask) };
		}
	}

	/// <summary>An orthographic 2D camera over a screen of 800 x 600 pixels, 50 pixels a unit; the
	/// screen's centre shows what is at the camera's x and y.</summary>
	public class Camera : Component {
		public const float PixelsPerUnit = 50;
		public const float ScreenWidth = 800;
		public const float ScreenHeight = 600;

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - ScreenWidth / 2) / PixelsPerUnit, p.y + (position.y - ScreenHeight / 2) / PixelsPerUnit, p.z), new Vector3(0, 0, 1));
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		internal Vector2 force;

		/// <summary>The velocity grows by force / mass over the next physics step.</summary>
		public void AddForce(Vector2 force) { this.force = this.force + force; }
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Animator : Component {
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Component {
		/// <summary>Plays nothing: there is no sound device.</summary>
		public void Play() { }
	}

	public class Renderer : Component {
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>A blank placeholder for art that keeps its size.</summary>
	public class Texture2D : Object {
		public int width;
		public int height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>A blank placeholder: the part of a texture that it shows, and its pivot.</summary>
	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}
	}
}
