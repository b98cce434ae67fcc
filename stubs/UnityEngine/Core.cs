// Stands in for Unity (4.x API): objects, components, the message calls and the frame loop, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// There is no == override, so a destroyed object does not compare equal to null as it does in
	/// Unity.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only GameObjects are processed from this queue, so Destroy on a component does nothing
		/// here, while Unity removes the component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Host.building)
				Host.Activated(this, !was);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && !Host.building && activeInHierarchy)
				Host.Wake((MonoBehaviour)(object)c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal MonoBehaviour[] Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag no active object carries gives null, as in Unity, but a tag that was never
			// defined also gives null here, where Unity throws.
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			// A method that no script has is skipped silently, whereas Unity's default SendMessage
			// logs an error when there is no receiver.
			Host.Send(this, methodName, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component { }

	public class Coroutine
	{
		internal IEnumerator routine;
		internal double wakeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();
		internal List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, double>(methodName, Host.time + time));
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Call(this, methodName, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine };
			routines.Add(c);
			Host.Resume(this, c);
			return c;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentT;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		/// <summary>Here the local values stay when the parent changes.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		/// <summary>
		/// Unlike Unity, position ignores the parent's rotation: only the parent's position and
		/// lossy scale are applied.
		/// </summary>
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Vector3.Unscale(value - parentT.position, parentT.lossyScale); }
		}

		public Vector3 forward { get { return Direction(0f, 0f, 1f); } }

		Vector3 Direction(float x, float y, float z)
		{
			float p = localEulerAngles.x * Mathf.Deg2Rad, w = localEulerAngles.y * Mathf.Deg2Rad;
			Vector3 f = new Vector3(Mathf.Cos(p) * Mathf.Sin(w), -Mathf.Sin(p), Mathf.Cos(p) * Mathf.Cos(w));
			Vector3 r = new Vector3(Mathf.Cos(w), 0f, -Mathf.Sin(w));
			Vector3 u = new Vector3(Mathf.Sin(p) * Mathf.Sin(w), Mathf.Cos(p), Mathf.Sin(p) * Mathf.Cos(w));
			return r * x + u * y + f * z;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : Direction(translation.x, translation.y, translation.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Angles are added straight to localEulerAngles rather than composed as a rotation in
			// local space as in Unity, and Direction never reads the z angle, so roll has no
			// effect here.
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			localEulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
		}

		internal IEnumerable<Transform> Children() { return children.ToArray(); }
	}

	/// <summary>
	/// Not Unity's: the host API that loads scenes, steps frames, feeds input and resets all state.
	/// </summary>
	public static class Host
	{
		public const float step = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool building;
		internal static double time;
		static double fixedTime;
		internal static int frame;
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int loadedLevel = -1;
		static int pendingLevel = -1;
		public static bool quit;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static void RequestLevel(int index, string name)
		{
			if (name != null)
				index = scenes.FindIndex(s => s.Key == name);
			if (index < 0 || index >= scenes.Count)
				Console.WriteLine("[engine] error: no scene " + (name ?? index.ToString()) + " in the build");
			else
				pendingLevel = index;
		}

		/// <summary>Loads scene index at once: the old scene's objects go, the builder makes the new ones.</summary>
		public static void Load(int index)
		{
			// The old scene's objects are dropped without the OnDisable and OnDestroy that Unity
			// sends on unload, and their coroutines and Invoke calls go with them.
			objects.Clear();
			Physics.touching.Clear();
			loadedLevel = index;
			Console.WriteLine("[scene] loaded " + index + " " + scenes[index].Key);
			Build(scenes[index].Value);
		}

		/// <summary>Runs a builder as a scene loads: Awake and OnEnable come once all its objects are made.</summary>
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (MonoBehaviour b in o.Behaviours())
						if (!b.awoken)
							Wake(b);
		}

		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			time = fixedTime = 0;
			frame = 0;
			loadedLevel = pendingLevel = -1;
			quit = false;
			Physics.touching.Clear();
			Time.timeScale = 1f;
			Screen.width = 960;
			Screen.height = 640;
			Input.Clear();
			PlayerPrefs.Clear();
		}

		internal static object Call(object target, string name, object arg)
		{
			string key = target.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("[engine] exception in " + key + ": " + e.InnerException);
				return null;
			}
		}

		internal static void Send(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour b in go.Behaviours())
				Call(b, name, arg);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			Call(b, "OnEnable", null);
		}

		internal static void Activated(GameObject go, bool on)
		{
			foreach (MonoBehaviour b in go.Behaviours())
			{
				if (on)
					Wake(b);
				else
				{
					b.routines.Clear();
					Call(b, "OnDisable", null);
				}
			}
			foreach (Transform child in go.transform.Children())
				if (child.gameObject.activeSelf)
					Activated(child.gameObject, on);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(o => o.Behaviours()).ToArray();
		}

		static void Tick(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (b.gameObject.activeInHierarchy)
				{
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start", null);
					}
					if (message != null)
						Call(b, message, null);
				}
		}

		internal static void Resume(MonoBehaviour b, Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				b.routines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.wakeAt = time + (wait == null ? 0 : wait.seconds);
			c.frame = frame;
		}

		/// <summary>One frame of Host.step seconds: Start, FixedUpdate with the physics step, Update, coroutines, Invoke, then loads.</summary>
		public static void Step()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Tick(null);
			fixedTime += Time.deltaTime;
			while (fixedTime >= step - 1e-6)
			{
				fixedTime -= step;
				Tick("FixedUpdate");
				Physics.Step();
			}
			time += Time.deltaTime;
			Tick("Update");
			foreach (MonoBehaviour b in Live())
			{
				foreach (Coroutine c in b.routines.ToArray())
					if (b.gameObject.activeInHierarchy && c.frame < frame && time >= c.wakeAt - 1e-6)
						Resume(b, c);
				foreach (KeyValuePair<string, double> i in b.invokes.ToArray())
					if (time >= i.Value - 1e-6)
					{
						b.invokes.Remove(i);
						Call(b, i.Key, null);
					}
			}
			Input.EndFrame();
			foreach (GameObject o in doomed.OfType<GameObject>())
				Doom(o);
			doomed.Clear();
			if (pendingLevel >= 0)
			{
				int index = pendingLevel;
				pendingLevel = -1;
				Load(index);
			}
		}

		static void Doom(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.Children())
				Doom(child.gameObject);
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / step); i > 0 && !quit; i--)
				Step();
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Live())
				Call(b, "OnApplicationPause", paused);
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour b in Live())
				Call(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
			Console.WriteLine("[app] quit");
			quit = true;
		}
	}
}
