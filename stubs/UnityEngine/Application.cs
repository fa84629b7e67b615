// Stand-in for Unity's application services: Application, PlayerPrefs (in memory), Input, Time, Screen and
// Debug. What Unity reads from the device (platform, network, input, clock, screen) the host sets here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName, openedURL;

		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log ("OpenURL " + url);
		}

		// Loading a scene unloads every object of the current one.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			GameObject.scene.Clear ();
			Debug.Log ("LoadLevel " + name);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return prefs.TryGetValue (key, out value) ? value as string ?? "" : "";
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		/// <summary>
		/// Save does nothing in this stub, as the prefs live only in memory; Unity writes them to
		/// disk.
		/// </summary>
		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Input
	{
		public static KeyCode keyUp;
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButton, mouseButtonUp;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == keyUp;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseButton;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseButtonUp;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Time never advances by itself here and deltaTime stays at 0.02; in Unity both change
		/// every frame.
		/// </summary>
		public static float time, deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// The color is ignored and the line is printed, while Unity draws it in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
			Console.WriteLine ("DrawLine " + start + " " + end);
		}
	}
}
