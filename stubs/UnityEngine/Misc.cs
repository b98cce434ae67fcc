// Stands in for Unity (4.x API): time, input, screen, application, saved prefs, logging, resources, renderers and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		/// <summary>Scales deltaTime, Invoke and WaitForSeconds; 0 freezes them.</summary>
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouse, mouseDown, mouseUp;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static List<Touch> touchList = new List<Touch>();

		/// <summary>
		/// The button argument is ignored here, so every button reports the one mouse state the
		/// host sets; Unity tracks each button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouse; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		/// <summary>Not Unity's: the host presses (true) or releases (false) the mouse at a screen point.</summary>
		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			mouseDown = pressed && !mouse;
			mouseUp = !pressed && mouse;
			mouse = pressed;
		}

		/// <summary>Not Unity's: the host holds (true) or lets go of (false) a key.</summary>
		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				keys.Add(key);
			else if (keys.Remove(key))
				keysUp.Add(key);
		}

		/// <summary>Not Unity's: the host puts a finger down (Began), moves it (Moved) or lifts it (Ended) at a screen point.</summary>
		public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			Touch touch = new Touch { fingerId = fingerId, position = position, phase = phase, deltaPosition = i < 0 ? new Vector2() : position - touchList[i].position };
			if (i < 0)
				touchList.Add(touch);
			else
				touchList[i] = touch;
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keysUp.Clear();
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
		}

		internal static void Clear()
		{
			mouse = mouseDown = mouseUp = false;
			keys.Clear();
			keysUp.Clear();
			touchList.Clear();
		}
	}

	public enum ScreenOrientation { Landscape }

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whatever machine runs it; Unity reports the real platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static void LoadLevel(int index) { Host.RequestLevel(index, null); }
		public static void LoadLevel(string name) { Host.RequestLevel(-1, name); }
		public static void Quit() { Host.Quit(); }
		/// <summary>
		/// Only prints the address; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[app] open " + url); }
	}

	/// <summary>Kept in a small file beside the program, written by Save and at quit.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
		internal static void Clear() { values = new Dictionary<string, int>(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
	}

	public static class Resources
	{
		/// <summary>A Sprite named after the path where Resources/path.png stands beside the program, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The type argument is ignored and the result is always a Sprite or null; Unity loads
			// the asset of the requested type.
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } : null;
		}
	}

	public class HideInInspector : Attribute { }

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			// Only prints the clip name; pitch and mute are not read and no sound plays, unlike
			// Unity.
			Console.WriteLine("[audio] " + (clip == null ? "nothing" : clip.name));
		}
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize, minEnergy, maxEnergy;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
	}
}
