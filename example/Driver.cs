/*
 * Turns one text command at a time into what a player or the editor would do, then advances the
 * engine by fixed 1/60-second frames so the effect has happened before the next command. Run
 * splits the line on spaces and switches on its first word. The input commands fill Input and then
 * call Engine.Frame, which reads that input and clears it at the frame's end, so each press lasts
 * exactly the frames run here.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part: runs frames and turns each typed command into what the player or the editor
/// would do.
/// </summary>
public static class Driver
{
	public const float FrameTime = 1f / 60f;

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Wait(float seconds)
	{
		// Runs seconds times 60, rounded, but never fewer than one frame: 0.5 gives 30 frames, and
		// 0.001 rounds to 0 but still runs one. Engine scales each frame by Time.timeScale.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Engine.Frame(FrameTime);
	}

	public static void Run(string line)
	{
		var a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			// The load is only requested here; the two frames let it take effect and let the new
			// scene's behaviours start before the next command.
			case "load": Application.LoadLevel(a[1]); Wait(2 * FrameTime); break;
			case "wait": Wait(F(a[1])); break;
			case "tap":
				// Down and held in one frame, up in the next; Input is cleared after every frame,
				// so the second frame sees only the release.
				Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				Input.mouseDown = Input.mouseHeld = true;
				Engine.Frame(FrameTime);
				Input.mouseUp = true;
				Engine.Frame(FrameTime);
				break;
			case "drag": Fingers(new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[3]), F(a[4]))); break;
			case "pinch":
				// Fingers start 50 px either side of the screen centre, and each moves outward by
				// half the argument. On 1280x800, "pinch 100" moves them from x 590 and 690 to 540
				// and 740, widening the gap from 100 to 200; a negative argument narrows it.
				var c = new Vector2(Screen.width / 2f, Screen.height / 2f);
				float d = F(a[1]) / 2;
				Fingers(c - new Vector2(50, 0), c - new Vector2(50 + d, 0), c + new Vector2(50, 0), c + new Vector2(50 + d, 0));
				break;
			case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Frame(FrameTime); break;
			case "send":
				var target = GameObject.Find(a[1]);
				if (target == null) Console.WriteLine("no active object " + a[1]);
				else { target.SendMessage(a[2], a.Length > 3 ? (object)int.Parse(a[3]) : null); Engine.Frame(FrameTime); }
				break;
			// Words after the field name are rejoined with single spaces, so a string value may
			// contain spaces.
			case "set": Set(a[1], a[2], a[3], string.Join(" ", a.Skip(4))); break;
			case "pref": PlayerPrefs.SetInt(a[1], int.Parse(a[2])); break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("commands: load, wait, tap, drag, pinch, key, send, set, pref, show"); break;
		}
	}

	/// <summary>One finger, or two, from their first points to their last over a few frames, then held and lifted.</summary>
	static void Fingers(params Vector2[] path)
	{
		const int steps = 6;
		// Nine frames per gesture: s 0 is Began at the start point, 1 to 6 are Moved in sixths of
		// the way, 7 is Stationary at the end and 8 is Ended there. At 0, 7 and 8 t equals prev,
		// so deltaPosition is zero.
		for (int s = 0; s <= steps + 2; s++)
		{
			for (int f = 0; f < path.Length / 2; f++)
			{
				Vector2 from = path[2 * f], to = path[2 * f + 1];
				float t = Math.Min(s, steps) / (float)steps, prev = Math.Max(0, Math.Min(s - 1, steps)) / (float)steps;
				var phase = s == 0 ? TouchPhase.Began : s > steps + 1 ? TouchPhase.Ended : s > steps ? TouchPhase.Stationary : TouchPhase.Moved;
				Vector2 at = from + Scale(to - from, t);
				Input.touches.Add(new Touch { fingerId = f, position = at, deltaPosition = at - (from + Scale(to - from, prev)), phase = phase });
			}
			Engine.Frame(FrameTime);
		}
	}
	static Vector2 Scale(Vector2 v, float t) { return new Vector2(v.x * t, v.y * t); }

	/// <summary>What the editor's inspector would change on a component.</summary>
	static void Set(string objectName, string componentName, string fieldName, string value)
	{
		var target = GameObject.Find(objectName);
		// Only components on the named object itself count, matched by short type name. GetField
		// finds that type's public and private fields, but not private fields declared in a base
		// class.
		var component = target == null ? null : target.GetComponentsInChildren<Component>(true).FirstOrDefault(c => c.gameObject == target && c.GetType().Name == componentName);
		var field = component == null ? null : component.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (field == null) { Console.WriteLine("no field " + objectName + " " + componentName + " " + fieldName); return; }
		// Strings are stored as written; other types go through Convert.ChangeType, so numbers and
		// true/false work, while enums and Unity structs throw.
		field.SetValue(component, field.FieldType == typeof(string) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	/// <summary>The scene, time scale, shown texts and textures, what OnGUI drew and the saved values.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (var t in Engine.Live<GUIText>().Where(t => !string.IsNullOrEmpty(t.text)))
			s.AppendLine("text " + t.name + ": " + t.text.Replace("\n", " / "));
		var screen = new Rect(0, 0, Screen.width, Screen.height);
		// Overlaps uses strict comparisons, so a rect that only touches an edge of the screen,
		// such as one starting at x 1280 on a 1280-wide screen, is left out.
		foreach (var t in Engine.Live<GUITexture>().Where(t => Overlaps(t.GetScreenRect(), screen)))
			s.AppendLine("texture " + t.name + (t.texture ? " (" + t.texture.name + ")" : ""));
		foreach (var d in Engine.Drawn) s.AppendLine("gui " + d);
		foreach (var p in PlayerPrefs.All) s.AppendLine("pref " + p.Key + " = " + p.Value);
		return s.ToString();
	}
	static bool Overlaps(Rect a, Rect b) { return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height; }
}
