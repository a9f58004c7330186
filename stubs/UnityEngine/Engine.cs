// Stand-in for the Unity engine's player loop (not Unity's code): it runs the scripts' messages by name, one frame
// at a time, and takes what the start (example/) injects: the scenes' builder, clicks, keys and touches. What the
// engine would show or play is reported as a line of text; the GUI drawn in the last frame is kept in `drawn`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 1f / 60;
		public static List<GameObject> scene = new List<GameObject> ();
		public static string[] levels;
		public static Action<int> build;
		public static TextWriter output = Console.Out;
		public static Vector2? click;
		public static KeyCode key;
		public static Touch[] touches = new Touch[0];
		public static List<string> drawn = new List<string> ();
		public static bool quit;
		internal static List<Invocation> invokes = new List<Invocation> ();
		static List<Invocation> destroys = new List<Invocation> ();
		static int nextLevel = -1;
		static string lastEvent;
		static int repeats;

		internal class Invocation
		{
			public MonoBehaviour target;
			public Object victim;
			public string method;
			public float time;
			public float repeat = -1;
		}

		/// <summary>
		/// One frame: Start for new behaviours, a physics step unless time stands still, Update, the Invoke timers,
		/// the deferred destroys (before the GUI is drawn, as in the engine), OnGUI, then the deferred scene load.
		/// </summary>
		public static void Frame ()
		{
			foreach (MonoBehaviour b in Running ()) {
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
			if (Time.timeScale > 0) {
				Each ("FixedUpdate");
				foreach (GameObject o in scene.ToArray ()) {
					Rigidbody body = o.GetComponent<Rigidbody> ();
					if (body != null && o.activeSelf) {
						body.Step (Time.deltaTime);
					}
				}
			}
			Each ("Update");
			float elapsed = Time.deltaTime;
			foreach (Invocation i in invokes.ToArray ()) {
				if (!invokes.Contains (i) || (i.time -= elapsed) > 0) {
					continue;
				}
				if (i.repeat >= 0 && i.target != null) {
					i.time += i.repeat;
				} else {
					invokes.Remove (i);
				}
				if (i.target != null) {
					Send (i.target, i.method);
				}
			}
			foreach (Invocation d in destroys.ToArray ()) {
				if ((d.time -= elapsed) <= 0) {
					destroys.Remove (d);
					d.victim.destroyed = true;
					scene.Remove (d.victim as GameObject);
				}
			}
			drawn.Clear ();
			Each ("OnGUI");
			click = null;
			if (nextLevel >= 0) {
				Load (nextLevel);
			}
		}

		public static void Load (int index)
		{
			foreach (GameObject o in scene) {
				o.destroyed = true;
			}
			scene.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			nextLevel = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = levels [index];
			Report ("scene " + index + " " + levels [index] + " loaded");
			build (index);
		}

		internal static void LoadAtEndOfFrame (int index)
		{
			if (index < 0 || index >= levels.Length) {
				Report ("no scene " + index + " in the build");
			} else {
				nextLevel = index;
			}
		}

		internal static void Destroy (Object victim, float time)
		{
			destroys.Add (new Invocation { victim = victim, time = time });
		}

		/// <summary>
		/// Calls a message by name, private ones too, as the engine does; an exception is reported and the game goes on.
		/// </summary>
		public static void Send (MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Report ("exception in " + b.GetType ().Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		static List<MonoBehaviour> Running ()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour> ();
			foreach (GameObject o in scene.ToArray ()) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour && o.activeSelf) {
						running.Add ((MonoBehaviour)c);
					}
				}
			}
			return running;
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour b in Running ()) {
				if (b.started && b.gameObject.activeSelf && b != null) {
					Send (b, message);
				}
			}
		}

		/// <summary>
		/// Writes an event; the same event again straight after is counted, not repeated, until Flush.
		/// </summary>
		public static void Report (string line)
		{
			if (line == lastEvent) {
				repeats++;
				return;
			}
			Flush ();
			lastEvent = line;
			repeats = 1;
		}

		public static void Flush ()
		{
			if (lastEvent != null) {
				output.WriteLine (repeats > 1 ? lastEvent + " (x" + repeats + ")" : lastEvent);
			}
			lastEvent = null;
		}
	}
}
