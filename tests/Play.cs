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

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Find<GUIText>(name).text; }
}
