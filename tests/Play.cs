using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the example does and types its commands.</summary>
public static class Play
{
	public static void Start(string scene, params string[] prefs)
	{
		Engine.Reset();
		foreach (var f in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
			f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
		LoadingGame.levelname = null;
		Scenes.Register();
		Do(prefs);
		Engine.Load(scene);
		Driver.Wait(Driver.FrameTime);
	}

	public static void Do(params string[] lines)
	{
		foreach (var line in lines) Driver.Run(line);
	}

	/// <summary>A level of a theme for a returning player, the briefing closed.</summary>
	public static GameManager Level(int theme, int number, int gun = 0, params string[] prefs)
	{
		Start("Menu", prefs);
		Do("pref GameStatus 1");
		StaticVariables.ThemeName = "Theme" + theme;
		StaticVariables._levelNumber = StaticVariables._levelNumber1 = StaticVariables._levelNumber2 = number;
		StaticVariables._selectedGunNumber = gun;
		Do("load Theme" + theme + "Level1", "send GameManager OFFLevelDetails");
		return GameManager._manager;
	}

	public static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	public static bool Active(string name) { return GameObject.Find(name) != null; }
	public static float X(string name) { return GameObject.Find(name).transform.position.x; }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Find<GUIText>(name).text; }
}
