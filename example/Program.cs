// The start: does the host's part that Unity would do. It loads the main menu, then reads
// commands from standard input, one a line, and turns each into frames of the engine stand-in
// with that frame's touches, keys and clicks. None of the game's logic lives here.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The finger that drag leaves on the screen: Stationary in the frames that follow, until the
	/// next tap, hold or drag lifts it.
	/// </summary>
	static Touch? kept;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Run(line);
		}
	}

	public static void Start()
	{
		kept = null;
		Scenes.Install();
		Engine.Load(1);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (word.Length == 0 ? "" : word[0])
			{
				case "tap":
					Lift();
					Frame(Finger(0, word[1], word[2], TouchPhase.Began));
					Frame(Finger(0, word[1], word[2], TouchPhase.Ended));
					break;
				case "hold":
					Lift();
					Touch[] fingers = word.Length > 4
						? new[] { Finger(0, word[1], word[2], TouchPhase.Began), Finger(1, word[4], word[5], TouchPhase.Began) }
						: new[] { Finger(0, word[1], word[2], TouchPhase.Began) };
					Frame(fingers);
					for (int i = 0; i < Frames(word[3]); i++)
					{
						Frame(Phase(fingers, TouchPhase.Stationary));
					}
					Frame(Phase(fingers, TouchPhase.Ended));
					break;
				case "drag":
					Lift();
					Touch from = Finger(0, word[1], word[2], TouchPhase.Began);
					Touch to = Finger(0, word[3], word[4], TouchPhase.Moved);
					Frame(from);
					int steps = Math.Max(1, Frames(word[5]));
					for (int i = 1; i <= steps; i++)
					{
						Touch moved = to;
						moved.position = new Vector2(Mathf.Lerp(from.position.x, to.position.x, i / (float)steps), Mathf.Lerp(from.position.y, to.position.y, i / (float)steps));
						Frame(moved);
					}
					to.phase = TouchPhase.Stationary;
					kept = to;
					break;
				case "wait":
					for (int i = 0; i < Frames(word[1]); i++)
					{
						Frame();
					}
					break;
				case "key":
					Engine.keyUp = word[1];
					Frame();
					break;
				case "tilt":
					Engine.acceleration = new Vector3(Number(word[1]), 0, 0);
					break;
				case "click":
					Click(word[1], word.Length > 2 ? word[2] : null);
					break;
				case "stats":
					Stats(word[1], word[2]);
					break;
				case "show":
					Show();
					break;
				case "":
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException || e is OverflowException)
		{
			Console.WriteLine("Can't read: " + line);
		}
	}

	static void Frame(params Touch[] fingers)
	{
		if (kept != null)
		{
			Engine.touches.Add(kept.Value);
		}
		Engine.touches.AddRange(fingers);
		Engine.Frame();
	}

	static void Lift()
	{
		if (kept != null)
		{
			Touch lifted = kept.Value;
			lifted.phase = TouchPhase.Ended;
			kept = null;
			Frame(lifted);
		}
	}

	static Touch Finger(int id, string x, string y, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = new Vector2(Number(x), Number(y)), phase = phase };
	}

	static Touch[] Phase(Touch[] fingers, TouchPhase phase)
	{
		return fingers.Select(finger => new Touch { fingerId = finger.fingerId, position = finger.position, phase = phase }).ToArray();
	}

	static int Frames(string seconds)
	{
		return (int)Math.Round(Number(seconds) / Engine.step);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What a uGUI button or slider does: calls the method on the active behaviour that has it,
	/// then runs a frame.
	/// </summary>
	static void Click(string name, string argument)
	{
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled))
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method != null)
			{
				ParameterInfo[] parameters = method.GetParameters();
				object[] arguments = parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
				try
				{
					object result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
					if (method.ReturnType != typeof(void))
					{
						Console.WriteLine(name + ": " + result);
					}
				}
				catch (Exception e)
				{
					// As Unity logs a script's exception and goes on.
					Console.Error.WriteLine(e);
				}
				Frame();
				return;
			}
		}
		Console.WriteLine("No active behaviour has " + name);
	}

	/// <summary>
	/// What the level's trigger and collision scripts report; they need the physics engine.
	/// </summary>
	static void Stats(string name, string value)
	{
		if (!new[] { "isFrontTriggered", "isRearTriggered", "crashCount", "isCrashed", "numberOfStars" }.Contains(name))
		{
			throw new FormatException();
		}
		FieldInfo field = typeof(Communicator).GetField(name);
		field.SetValue(Communicator.GetInstance(), Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The screen, as a renderer would show it: each active object by name, with what it shows.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (Transform shown in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string line = "  " + shown.gameObject.name;
			GUITexture texture = shown.GetComponent<GUITexture>();
			if (texture != null)
			{
				Rect at = texture.GetScreenRect();
				line += string.Format(CultureInfo.InvariantCulture, " [{0:0},{1:0} {2:0}x{3:0}] {4}", at.x, at.y, at.width, at.height, texture.texture == null ? "no texture" : texture.texture.name);
			}
			GUIText guiText = shown.GetComponent<GUIText>();
			Text text = shown.GetComponent<Text>();
			if (guiText != null || text != null)
			{
				line += " \"" + (guiText != null ? guiText.text : text.text) + "\"";
			}
			Slider slider = shown.GetComponent<Slider>();
			if (slider != null)
			{
				line += " value " + slider.value.ToString(CultureInfo.InvariantCulture);
			}
			Light light = shown.GetComponent<Light>();
			if (light != null && light.type == LightType.Directional)
			{
				line += " shadows " + light.shadows;
			}
			CarControllerV1_8 car = shown.GetComponent<CarControllerV1_8>();
			if (car != null)
			{
				line += string.Format(CultureInfo.InvariantCulture, " motorInput {0} steerInput {1:0.###} andHandBrake {2} reversing {3}", car.motorInput, car.steerInput, car.andHandBrake, car.reversing);
			}
			Console.WriteLine(line);
		}
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(pref => pref.Key + " " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture))));
	}
}
