// Test helper: starts the stand-in engine clean with the player's scenes and feeds it the player's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The engine is global state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static StringWriter output;

	/// <summary>A clean engine, empty prefs and the output captured.</summary>
	public static void Reset()
	{
		Host.Reset();
		Scenes.Register();
		Console.SetOut(output = new StringWriter());
		GameConstants.vehiclIndex = 0;
	}

	/// <summary>Loads a scene of the build with levelNo set, and runs its first frame.</summary>
	public static void Load(int scene, int levelNo = 0)
	{
		Reset();
		GameConstants.levelNo = levelNo;
		Host.Load(scene);
		Host.Step();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	/// <summary>The object of that name, an active one first.</summary>
	public static GameObject Find(string name)
	{
		return Host.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First();
	}

	public static T Get<T>() where T : class
	{
		return Host.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	public static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}
}
