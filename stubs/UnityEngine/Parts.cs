// Engine stand-in: time, input, saved data, scenes, physics, cameras, GUI elements and the parts that
// only keep state (animation, audio, lights, renderers). Nothing is drawn, played or simulated beyond
// what the game's scripts read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 800;
		public static bool lockCursor { get; set; }
	}

	public enum KeyCode { A, D }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum WrapMode { Once, Loop }
	public enum ScaleMode { ScaleToFit }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The driver sets the input for the next frame; it is cleared after that frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly List<KeyCode> keys = new List<KeyCode>();

		/// <summary>
		/// Only button 0 ever reports a press here; Unity also reads the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		internal static void Clear() { mouseDown = mouseHeld = mouseUp = false; touches.Clear(); keys.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static float GetStreamProgressForLevel(string name) { return 1f; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Resource(path); }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(v => v.Key); } }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class AnimationClip : Object
	{
		public float frameRate = 30f;
		public AnimationClip(string name) { this.name = name; }
	}
	public class Material { public Texture mainTexture; public Vector2 mainTextureOffset; }

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	// ---- Physics ----

	public class Collider : Behaviour
	{
		public bool isTrigger;
		/// <summary>
		/// A collider that is not a box has no size here and acts as a single point at its object's
		/// position.
		/// </summary>
		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }
		/// <summary>Touching counts.</summary>
		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	/// <summary>An axis-aligned box at the object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box here ignores the object's rotation and scale, unlike Unity's box collider, which
		/// turns and grows with its transform.
		/// </summary>
		internal override Vector3 Min { get { return transform.position + center - size / 2; } }
		internal override Vector3 Max { get { return transform.position + center + size / 2; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object, skipping any the ray starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default(RaycastHit);
			var dir = direction.normalized;
			float best = maxDistance;
			foreach (var c in Engine.Live<Collider>())
			{
				Vector3 min = c.Min, max = c.Max;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Axis(origin, axis), d = Axis(dir, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (miss || near > far || near < 0 || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { point = origin + dir * near, distance = near, collider = c };
			}
			return hitInfo.collider != null;
		}
		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	}

	// ---- Cameras, renderers, GUI ----

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Color backgroundColor;
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		/// <summary>x and y in 0..1 inside the view, z the depth.</summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float half = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360) * local.z;
			return new Vector3(0.5f + local.x / (2 * half * aspect), 0.5f + local.y / (2 * half), local.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
	}

	public class Renderer : Behaviour
	{
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		/// <summary>Enabled, active and inside some enabled camera's view.</summary>
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy) return false;
				return Engine.Live<Camera>().Select(c => c.WorldToViewportPoint(transform.position))
					.Any(v => v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1);
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class ParticleSystem : Component { }
	public class Light : Behaviour { public float intensity = 1f; }

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>Placed by the object's viewport position and scale, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			var p = transform.position; var s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>Keeps what this frame's OnGUI drew: label texts and texture names.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.Scale(Vector3.one);
		public static int depth;
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Drawn.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.Drawn.Add(image ? image.name : "?"); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	// ---- State-only parts ----

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters;
		Dictionary<string, object> Values { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }
		public float speed = 1f;
		public void SetInteger(string name, int value) { Values[name] = value; }
		public int GetInteger(string name) { return Values.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public void SetBool(string name, bool value) { Values[name] = value; }
		public bool GetBool(string name) { return Values.TryGetValue(name, out var v) && v is bool b && b; }
		/// <summary>Kept as a set bool: there is no state machine to consume it.</summary>
		public void SetTrigger(string name) { Values[name] = true; }
	}

	public class AnimationState { public float normalizedSpeed = 1f; }

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				states = states ?? new Dictionary<string, AnimationState>();
				// A name with no state gets a new state here, where Unity returns null.
				return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
			}
		}
		/// <summary>The named clip becomes the playing clip.</summary>
		public void CrossFade(string animation)
		{
			// The playing name is stored by replacing clip, and the new clip keeps the old frame
			// rate; Unity fades between states and leaves clip as the default clip.
			if (clip == null || clip.name != animation) clip = new AnimationClip(animation) { frameRate = clip == null ? 30f : clip.frameRate };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1f, pitch = 1f;
		/// <summary>
		/// isPlaying never goes back to false here, while in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The empty body plays nothing and creates no object, unlike Unity, which spawns a
		/// temporary source for the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public static class AudioListener { public static float volume = 1f; }

	/// <summary>No navigation mesh: an enabled agent walks straight to its destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		/// <summary>
		/// The return value is always true here, with no path check, and Step moves the object
		/// straight at speed times deltaTime until it stands on the target.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		internal override void Step()
		{
			if (destination.HasValue) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
		}
	}

	/// <summary>The phone is not here: the call is logged.</summary>
	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJavaClass " + className + "." + methodName); }
	}
}
