// Stand-in for the Unity 4 engine (UnityEngine.dll), not Unity itself: time, input, screen,
// levels, log and PlayerPrefs (in memory), and Host, the side of the player that the example
// program and the tests drive: it loads scenes, sets input and steps frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Builds the named scene's objects; set by the program that plays the player.</summary>
		public static Action<string> build;
		/// <summary>The scenes in build order; Application.loadedLevel is an index into it.</summary>
		public static string[] scenes = new string[0];
		public static List<string> log = new List<string>();
		public static int frameCount;
		public static bool mouseDown;
		public static HashSet<string> pressed = new HashSet<string>();
		public static HashSet<string> held = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		internal static string requested;

		public static List<GameObject> objects { get { return GameObject.all; } }

		/// <summary>Starts the player afresh (time, input, volume, PlayerPrefs, log) on a scene.</summary>
		public static void Boot(string scene)
		{
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.prefs.Clear();
			log.Clear();
			held.Clear();
			axes.Clear();
			requested = null;
			Load(scene);
		}

		/// <summary>Destroys every object and builds the scene, as Application.LoadLevel does.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject o in GameObject.all.ToArray())
				Object.Destroy(o);
			Application.loadedLevel = Array.IndexOf(scenes, scene);
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine("[scene \"" + scene + "\" loaded]");
			build(scene);
		}

		/// <summary>
		/// One frame: time advances 0.02 s scaled; Start, FixedUpdate (not while time is stopped),
		/// Update, coroutines and OnGUI run on active scripts; one-frame input is cleared and a
		/// requested level is loaded.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
			if (Time.timeScale > 0)
				Each("FixedUpdate");
			Each("Update");
			foreach (MonoBehaviour script in Scripts())
				script.Resume();
			Each("OnGUI");
			mouseDown = false;
			pressed.Clear();
			touches = new Touch[0];
			if (requested != null)
			{
				string scene = requested;
				requested = null;
				Load(scene);
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.001f; t += 0.02f)
				Frame();
		}

		/// <summary>A tap at a screen pixel (from the bottom left) in one frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
			Frame();
		}

		/// <summary>A tap at the centre of a GUITexture.</summary>
		public static void Tap(GUITexture texture)
		{
			Rect r = texture.GetScreenRect();
			Tap(r.x + r.width / 2, r.y + r.height / 2);
		}

		/// <summary>A script added during the frame waits for its Start in the next.</summary>
		static void Each(string callback)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.started)
					script.Call(callback);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject o in GameObject.all.ToArray())
				foreach (MonoBehaviour script in o.Scripts())
					if (script.enabled && o.activeInHierarchy)
						yield return script;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		public static float timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetKeyDown(string name) { return Host.pressed.Contains(name); }
		public static bool GetKey(KeyCode key) { return Host.held.Contains(key.ToString().Replace("Arrow", "").ToLower()); }
		public static bool GetButton(string buttonName) { return Host.held.Contains(buttonName); }

		public static float GetAxis(string axisName)
		{
			float value;
			Host.axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static readonly bool isPlaying = true;

		/// <summary>The host loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.requested = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.scenes[index]); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			Console.WriteLine(line);
		}

		public static void LogException(Exception exception) { Log(exception.GetType().Name + ": " + exception.Message); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
	}

	/// <summary>No renderer: DrawTexture draws nothing; a Button is pressed by a tap inside it.</summary>
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }

		/// <summary>True in the frame the mouse goes down inside it; GUI y counts from the top.</summary>
		public static bool Button(Rect position, string text)
		{
			return Host.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
