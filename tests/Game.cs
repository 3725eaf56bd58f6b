using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a player would type to it. Each test starts clean: no PlayerPrefs, no
/// scene, no shared Communicator, a new save folder, and the printed lines caught.
/// </summary>
static class Game
{
	static StringWriter printed;

	public static void Reset()
	{
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Communicator.GetInstance().DestroyInstance();
		printed = new StringWriter();
		Console.SetOut(printed);
	}

	public static void Start()
	{
		Reset();
		Program.Start();
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
	}

	/// <summary>
	/// From the menu: the level select, the car select's play, both shutters, and the tap.
	/// </summary>
	public static void Play(int level)
	{
		Run("click SetLevelId " + level, "click MoveShutterDownOnButton", "wait 2.6", "wait 2.6", "tap 960 700");
	}

	/// <summary>
	/// Both parking triggers reported, and held past the parking delay.
	/// </summary>
	public static void Park(int stars)
	{
		Run("stats numberOfStars " + stars, "stats isFrontTriggered true", "stats isRearTriggered true", "wait 3.1");
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	public static string Said()
	{
		string said = printed.ToString();
		printed.GetStringBuilder().Clear();
		return said;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	public static T Get<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>()[0];
	}
}
