using System;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, loads Menu (or the scene named as the argument), then reads one
/// typed command a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		Driver.Wait(Driver.FrameTime);
		string line;
		while ((line = Console.ReadLine()) != null) Driver.Run(line);
	}
}
