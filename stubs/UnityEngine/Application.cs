// Stand-in for the Unity engine's services (not Unity's code): Application, PlayerPrefs (kept for the run), Time,
// Screen, Input, Handheld and the immediate-mode GUI, with the members that the scripts in src/ call. Scene loads
// are carried out at the end of the frame; GUI calls draw nothing but are recorded for the start to print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (int index)
		{
			Engine.LoadAtEndOfFrame (index);
		}

		public static void LoadLevel (string name)
		{
			// Scene names match regardless of case.
			Engine.LoadAtEndOfFrame (Array.FindIndex (Engine.levels, l => string.Equals (l, name, StringComparison.OrdinalIgnoreCase)));
		}

		public static void OpenURL (string url)
		{
			Engine.Report ("open URL " + url);
		}

		public static void Quit ()
		{
			Engine.Report ("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime
		{
			get { return Engine.step * timeScale; }
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Stationary,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches
		{
			get { return Engine.touches; }
		}

		public static bool anyKeyDown
		{
			get { return Engine.key != KeyCode.None; }
		}

		// A key that the start presses is down, and held, for one frame.
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}

		public static bool GetKey (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
			Engine.Report ("activity indicator started");
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;

		/// <summary>
		/// True when the frame's click lies in the rect (origin top left); the first button to take it uses it up.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("Button style " + style.name, position, text);
			if (Engine.click == null || !position.Contains (Engine.click.Value)) {
				return false;
			}
			Engine.click = null;
			return true;
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			Draw ("Box style " + style.name, position, text);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("Label style " + style.name, position, text);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("DrawTexture", position, image == null ? "" : image.name);
		}

		static void Draw (string kind, Rect position, string text)
		{
			Engine.drawn.Add (kind + " " + position + " \"" + text + "\"");
		}
	}
}
