// Stand-in for the Unity engine's player services (UnityEngine): time, input, saved settings,
// the log and the application. The host presses keys and sets the mouse; a device is not rebuilt.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { A, C, E, H, S, W, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>"right", "left", "up" and "down" are the arrows.</summary>
		public static bool GetKey(string name)
		{
			switch (name)
			{
				case "right": return GetKey(KeyCode.RightArrow);
				case "left": return GetKey(KeyCode.LeftArrow);
				case "up": return GetKey(KeyCode.UpArrow);
				case "down": return GetKey(KeyCode.DownArrow);
				default: throw new ArgumentException("Input Key named: " + name + " is unknown");
			}
		}

		/// <summary>True on the first frame after the key's press only.</summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>"Fire1" is the left mouse button.</summary>
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && GetKeyDown(KeyCode.Mouse0); }

		/// <summary>The host presses a key (Mouse0 for the left button); it is held until released.</summary>
		public static void Press(KeyCode key)
		{
			held.Add(key);
			pressed.Add(key);
		}

		public static void Release(KeyCode key) { held.Remove(key); }

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void Clear()
		{
			held.Clear();
			pressed.Clear();
			down.Clear();
			mousePosition = Vector3.zero;
		}
	}

	/// <summary>Saved ints, kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out var value) ? value : 0; }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public static class Debug
	{
		/// <summary>Prints the message and raises Application.logMessageReceived.</summary>
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Application.logMessageReceived?.Invoke(message?.ToString(), "", LogType.Log);
		}

		/// <summary>Draws only in the editor's scene view, which is not rebuilt.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static LogCallback logMessageReceived;

		/// <summary>The platform the game is built for.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }

		public static void Quit() { Debug.Log("Application.Quit"); }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
