// Stand-in for the Unity engine: the members the scripts call, no renderer; Engine is the host's part (scene, frame loop, pointer input).
using System.Collections.Generic;
using System.Reflection;
using M = System.MathF;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => M.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero vector gives NaN components here, because it divides by a zero magnitude; Unity's
		/// normalized returns the zero vector for a vector that short.
		/// </summary>
		public Vector3 normalized => this / magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude, w = M.Acos(System.Math.Clamp(Dot(a, b) / (la * lb), -1, 1));
			if (!(w > 1e-5f)) return Lerp(a, b, t);
			return (a / la * M.Sin((1 - t) * w) + b / lb * M.Sin(t * w)) / M.Sin(w) * (la + (lb - la) * t);
		}
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct Plane {
		Vector3 normal; float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }
		public bool Raycast(Ray ray, out float enter) {
			float a = Vector3.Dot(ray.direction, normal);
			enter = a == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / a;
			return a != 0 && enter > 0;
		}
	}

	public struct RaycastHit { public Transform transform; }

	public static class Physics {
		// The nearest box that the ray enters in front of its origin.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
			hit = new RaycastHit();
			foreach (var box in Engine.All<BoxCollider>()) {
				Vector3 lo = box.transform.position - box.size / 2, hi = lo + box.size, o = ray.origin, d = ray.direction;
				// near starts at 0, so a ray whose origin lies inside a box hits that box at
				// distance 0, whereas Unity's Physics.Raycast does not report a collider that
				// contains the ray's origin; boxes here also take no rotation, scale or centre
				// offset.
				float near = 0, far = maxDistance;
				Slab(o.x, d.x, lo.x, hi.x, ref near, ref far);
				Slab(o.y, d.y, lo.y, hi.y, ref near, ref far);
				Slab(o.z, d.z, lo.z, hi.z, ref near, ref far);
				if (near <= far) { hit.transform = box.transform; maxDistance = near; }
			}
			return hit.transform != null;
		}
		static void Slab(float o, float d, float lo, float hi, ref float near, ref float far) {
			float a = (lo - o) / d, b = (hi - o) / d;
			near = M.Max(near, M.Min(a, b));
			far = M.Min(far, M.Max(a, b));
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}
	public class MonoBehaviour : Component { }
	public class BoxCollider : Component { public Vector3 size = new Vector3(1, 1, 1); }
	public class GUIText : Component { }

	public class Transform : Component {
		public Vector3 position, forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0);
		public Vector3 right => Vector3.Cross(up, forward);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) {
			forward = (worldPosition - position).normalized;
			up = Vector3.Cross(forward, Vector3.Cross(new Vector3(0, 1, 0), forward).normalized);
		}
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.Objects.Add(this); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Camera : Component {
		public static Camera main { get { foreach (var c in Engine.All<Camera>()) if (c.tag == "MainCamera") return c; return null; } }
		// A perspective ray through the pixel, 60 degrees of vertical field of view.
		public Ray ScreenPointToRay(Vector3 pos) {
			float h = M.Tan(M.PI / 6), x = (pos.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, y = (pos.y / Screen.height * 2 - 1) * h;
			return new Ray(transform.position, transform.forward + transform.right * x + transform.up * y);
		}
	}

	public enum TouchPhase { Began, Moved, Ended, Stationary }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public static class Input {
		internal static bool down, held, up;
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen { public static int width = 1920, height = 1080; }
	public static class Time { public static float time, deltaTime; }
	// Seeded anew with each scene, so that a run replays the same.
	public static class Random {
		internal static System.Random random;
		public static int Range(int min, int max) => random.Next(min, max);
	}
	public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
	/// <summary>
	/// Only prints the address; Unity's OpenURL hands it to the operating system to open.
	/// </summary>
	public static class Application { public static void OpenURL(string url) => System.Console.WriteLine("OpenURL " + url); }

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	public class GUIStyle { public int fontSize; }
	public class Texture2D { public Texture2D(int width, int height) { } }
	public class GUILayoutOption { }

	// Nothing is drawn: there is no renderer. GUI rectangles count y from the top of the screen.
	public static class GUI {
		/// <summary>
		/// Empty, so rectangles given inside a group stay in screen coordinates here, whereas Unity
		/// makes positions within a group relative to the group's corner.
		/// </summary>
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void DrawTexture(Rect position, Texture2D image) { }
		public static bool Button(Rect r, string text, GUIStyle style) {
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.up && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
	}
	public static class GUILayout {
		/// <summary>
		/// Returns the position it was given; Unity returns the position as changed by the user's
		/// scrolling, so content never scrolls here.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView() { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption();
		public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
	}

	// The host's part: the scene, one frame at a time, and the finger that also works mouse button 0.
	public static class Engine {
		public static List<GameObject> Objects = new List<GameObject>();
		static HashSet<Component> started = new HashSet<Component>();
		static TouchPhase? next;
		static GameObject pressed;

		public static IEnumerable<T> All<T>() {
			foreach (var o in Objects.ToArray()) foreach (var c in o.components.ToArray()) if (c is T t) yield return t;
		}

		public static void Clear() {
			Objects.Clear(); started.Clear();
			Time.time = 0; Input.held = false; next = null; pressed = null;
			Random.random = new System.Random(1);
		}

		// The next frame's finger event at a screen pixel, origin bottom left.
		public static void Pointer(TouchPhase phase, float x, float y) { next = phase; Input.mousePosition = new Vector2(x, y); }

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime; Time.time += deltaTime;
			bool was = Input.held;
			Input.down = next == TouchPhase.Began; Input.up = next == TouchPhase.Ended;
			Input.held = Input.down || was && !Input.up;
			Input.touches = was || Input.down ? new[] { new Touch { position = new Vector2(Input.mousePosition.x, Input.mousePosition.y), phase = next ?? TouchPhase.Stationary } } : new Touch[0];
			foreach (var b in All<MonoBehaviour>()) if (started.Add(b)) Call(b, "Start");
			RaycastHit hit;
			if (Input.down) pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.transform.gameObject : null;
			foreach (var b in All<MonoBehaviour>()) Call(b, "Update");
			if (Input.held && pressed != null) foreach (var c in pressed.components.ToArray()) Call(c, "OnMouseDrag");
			foreach (var b in All<MonoBehaviour>()) Call(b, "OnGUI");
			next = null;
		}

		static void Call(object o, string method) => o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
	}
}
