// Engine stand-in: the host's handle (not part of the engine's scripting API). The start registers
// scenes and resources here and runs frames; tests reset everything with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }
		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float until; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static string pendingLevel;
		static bool loading;
		static int frameCount;

		/// <summary>Every line Debug.Log wrote, and what the last frame's OnGUI drew.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Drawn = new List<string>();

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Takes a built object out of the scene as a prefab, optionally under a Resources name.</summary>
		public static GameObject Prefab(GameObject root, string resourceName = null)
		{
			foreach (var t in root.GetComponentsInChildren<Transform>(true)) { objects.Remove(t.gameObject); t.gameObject.inScene = false; }
			if (resourceName != null) resources[resourceName] = root;
			return root;
		}
		internal static Object Resource(string name) { return resources.TryGetValue(name, out var o) ? o : null; }

		/// <summary>Loads a scene now (the engine's first scene, or a test's).</summary>
		public static void Load(string name) { RequestLoad(name); if (pendingLevel != null) LoadPending(); }

		/// <summary>Clears every scene, object, timer, saved value and input.</summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear(); resources.Clear(); methods.Clear(); Log.Clear(); Drawn.Clear();
			pendingLevel = null; frameCount = 0;
			Time.time = Time.deltaTime = Time.smoothDeltaTime = 0f; Time.timeScale = 1f;
			Application.loadedLevelName = "";
			PlayerPrefs.values.Clear();
			Input.Clear(); Input.mousePosition = Vector3.zero;
			Screen.width = 1280; Screen.height = 800;
			AudioListener.volume = 1f;
			Random.rng = new System.Random();
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			// Here smoothDeltaTime always equals deltaTime; Unity smooths it over recent frames.
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var all = Behaviours();
			foreach (var b in all) if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var c in objects.ToList().SelectMany(g => g.components.ToList()))
			{
				if (c is MonoBehaviour b) { if (b.started && Live(b)) Call(b, "Update"); }
				else if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour e) || e.enabled)) c.Step();
			}
			foreach (var t in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(t)) continue;
				if (t.repeat > 0) t.due += t.repeat; else invokes.Remove(t);
				Call(t.owner, t.method);
			}
			foreach (var r in routines.ToList())
				if (r.frame != frameCount && Time.time >= r.until && routines.Contains(r)) Step(r);
			foreach (var b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
			Triggers();
			Drawn.Clear();
			foreach (var b in all) if (b.started && Live(b)) Call(b, "OnGUI");
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) { destroys.Remove(d); DoDestroy(d.obj); }
			Input.Clear();
			if (pendingLevel != null) LoadPending();
		}

		internal static void RequestLoad(string name)
		{
			if (scenes.ContainsKey(name)) pendingLevel = name;
			else Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Unload();
			Application.loadedLevelName = name;
			loading = true;
			try { scenes[name](); } finally { loading = false; }
			foreach (var b in Behaviours()) if (b.gameObject.activeInHierarchy) Wake(b);
		}

		static void Unload()
		{
			foreach (var b in Behaviours()) if (Live(b) && b.awoken) Call(b, "OnDisable");
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); touching.Clear();
		}

		internal static void Join(GameObject g) { g.inScene = true; objects.Add(g); }
		internal static IEnumerable<GameObject> Active() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }
		internal static List<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		/// <summary>The enabled components of active scene objects.</summary>
		public static IEnumerable<T> Live<T>() where T : Component
		{
			return Active().SelectMany(g => g.components.OfType<T>()).Where(c => !(c is Behaviour b) || b.enabled);
		}
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b && c.gameObject.inScene && !loading && c.gameObject.activeInHierarchy) Wake(b);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			if (!(c is MonoBehaviour b) || !b.gameObject.inScene || loading || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b); else if (b.awoken) Call(b, "OnDisable");
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (!g.inScene || loading) return;
			foreach (var b in Subtree(g).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (nowActive) Wake(b);
				else
				{
					if (b.enabled && b.awoken) Call(b, "OnDisable");
					routines.RemoveAll(r => r.owner == (object)b);
				}
			}
		}

		/// <summary>The object and the descendants that follow its active state.</summary>
		static IEnumerable<GameObject> Subtree(GameObject g)
		{
			yield return g;
			foreach (var child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) foreach (var o in Subtree(child.gameObject)) yield return o;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) destroys.Add((obj, Time.time + t));
		}

		static void DoDestroy(Object obj)
		{
			if (!obj) return;
			var gos = obj is GameObject g ? g.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList() : new List<GameObject>();
			var comps = obj is Component one ? new List<Component> { one } : gos.SelectMany(o => o.components).ToList();
			// Only OnDisable is sent. Unity also sends OnDestroy to a behaviour being destroyed,
			// which this stub never sends, here or on scene unload.
			foreach (var b in comps.OfType<MonoBehaviour>()) if (Live(b) && b.awoken) Call(b, "OnDisable");
			foreach (var c in comps)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(i => i.owner == (object)c);
				routines.RemoveAll(r => r.owner == (object)c);
			}
			foreach (var o in gos) { o.destroyed = true; objects.Remove(o); }
			if (obj is GameObject root && root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
		}

		/// <summary>Copies an object with its children and components; references inside the copy point at the copies.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, map);
			if (position.HasValue) { copy.transform.localPosition = position.Value; copy.transform.localRotation = rotation.Value; }
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
				for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (var t in copy.GetComponentsInChildren<Transform>(true)) Join(t.gameObject);
			if (!loading)
				foreach (var b in copy.GetComponentsInChildren<MonoBehaviour>().ToList()) Wake(b);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name + (map.Count == 0 ? "(Clone)" : ""), false) { tag = source.tag };
			if (!source.activeSelf) g.SetActive(false);
			map[source] = g;
			var s = source.transform;
			g.transform.localPosition = s.localPosition; g.transform.localRotation = s.localRotation; g.transform.localScale = s.localScale;
			map[s] = g.transform;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.gameObject = g;
				if (copy is MonoBehaviour b) { b.awoken = false; b.started = false; }
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in s.children)
			{
				var ct = CloneTree(child.gameObject, map).transform;
				ct._parent = g.transform;
				g.transform.children.Add(ct);
			}
			return g;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (value is Array a && !(value is string))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IDictionary dict)
			{
				var copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dict) copy[e.Key] = e.Value;
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>What the editor's serializer gives a new component: empty lists and arrays, new serializable classes.</summary>
		internal static void FillDefaults(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				var t = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t)) continue;
				if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				else if (t == typeof(GUIStyle) || (t.IsClass && t.IsSerializable && t != typeof(string))) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static MethodInfo Method(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name).ToList();
				m = found.FirstOrDefault(x => x.GetParameters().Length == (withArg ? 1 : 0)) ?? found.FirstOrDefault();
			}
			return methods[(type, name, withArg)] = m;
		}

		internal static object[] Args(MethodInfo m, object value)
		{
			var p = m.GetParameters();
			if (p.Length == 0) return null;
			return new[] { value == null || p[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p[0].ParameterType) };
		}

		/// <summary>Calls a message by name; an exception is logged and the frame goes on, as in the engine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value = null, bool withArg = false)
		{
			var m = Method(b.GetType(), name, withArg);
			if (m == null) return false;
			try { m.Invoke(b, Args(m, value)); }
			catch (TargetInvocationException e) { Debug.Log("Exception: " + e.InnerException); }
			return true;
		}

		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
		{
			if (Method(b.GetType(), name, false) == null)
				Debug.Log("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
			else invokes.Add(new Timer { owner = b, method = name, due = Time.time + time, repeat = repeat });
		}

		internal static Coroutine StartRoutine(MonoBehaviour b, string name, IEnumerator body)
		{
			var r = new Routine { owner = b, name = name, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			r.frame = frameCount;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.Log("Exception: " + e); more = false; }
			if (!more) { routines.Remove(r); return; }
			// Any yield other than WaitForSeconds resumes on a later frame, including a yielded
			// Coroutine or WaitForEndOfFrame. Unity instead waits for a nested coroutine to
			// finish, and resumes WaitForEndOfFrame within the same frame.
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
		}

		/// <summary>OnTriggerEnter to both objects when two enabled colliders, one a trigger, start to overlap.</summary>
		static void Triggers()
		{
			// Only OnTriggerEnter is sent, and no Rigidbody is required. Unity sends trigger
			// events only when one of the pair has a Rigidbody, and it also sends OnTriggerStay
			// and OnTriggerExit.
			var all = Live<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", b, true);
				foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", a, true);
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}
}
