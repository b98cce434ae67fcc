// The player: does the engine's part for the game's scripts. It registers the five scenes, starts
// scene 0 and plays it from commands read one a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Carries out one command; an unknown command or name prints a one-line error.</summary>
	public static void Do(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		try
		{
			switch (words[0])
			{
				case "wait":
					Host.Run(Seconds(words[1]));
					break;
				case "click":
					Vector3 point = ScreenPoint(words[1]);
					Input.SetMouse(point, true);
					Host.Step();
					Input.SetMouse(point, false);
					Host.Step();
					break;
				case "touch":
					Vector3[] points = words.Skip(1).Take(words.Length - 2).Select(ScreenPoint).ToArray();
					float seconds = Seconds(words[words.Length - 1]);
					for (int i = 0; i < points.Length; i++)
						Input.SetTouch(i, points[i], TouchPhase.Began);
					Host.Run(seconds);
					for (int i = 0; i < points.Length; i++)
						Input.SetTouch(i, points[i], TouchPhase.Ended);
					Host.Step();
					break;
				case "key":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
					Input.SetKey(key, true);
					Host.Step();
					Input.SetKey(key, false);
					Host.Step();
					break;
				case "pause":
				case "resume":
					Host.Pause(words[0] == "pause");
					break;
				case "show":
					foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
					{
						TextMesh text = o.GetComponent<TextMesh>();
						SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
						Console.WriteLine(o.name + " at " + o.transform.position + " scale " + o.transform.localScale
							+ (text != null ? " text \"" + text.text.Replace("\n", "\\n").Replace("\t", "\\t") + "\"" : "")
							+ (sprite != null && sprite.sprite != null ? " sprite " + sprite.sprite.name : ""));
					}
					break;
				default:
					throw new ArgumentException("unknown command " + words[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static float Seconds(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>The screen point of the active object of that name, through the HUD camera.</summary>
	static Vector3 ScreenPoint(string name)
	{
		GameObject target = Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (target == null)
			throw new ArgumentException("no active object " + name);
		return GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(target.transform.position);
	}
}
