// Stand-in for the Unity player, not the engine itself: it loads the scenes that the host builds and
// runs each frame as Unity does (Update, the Invokes that are due, OnGUI), records what OnGUI draws and
// keeps what the game prints. The host (example/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Builds the objects of a build index, as the build's scene list would hold them.
		public static Action<int> buildScene;
		// What the game printed, and what the last frame's OnGUI drew.
		public static readonly List<string> log = new List<string> ();
		public static readonly List<Drawn> screen = new List<Drawn> ();
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static int nextLevel = -1, click = -1, buttons;
		internal static KeyCode key;
		internal static float time;

		/// <summary>
		/// The old objects go, the host builds the scene, then every component gets Awake and Start.
		/// </summary>
		public static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = index;
			buildScene (index);
			foreach (MonoBehaviour behaviour in Behaviours (false)) {
				Call (behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours (true)) {
				Call (behaviour, "Start");
			}
		}

		/// <summary>
		/// One frame at 30 frames a second. GUI.Button returns true for the click-th button drawn, and
		/// Input.GetKeyDown for key. A level asked for during the frame loads after it.
		/// </summary>
		public static void Frame (int click = -1, KeyCode key = KeyCode.None)
		{
			Engine.click = click;
			Engine.key = key;
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours (true)) {
				Call (behaviour, "Update");
			}
			foreach (var due in invokes.Where (invoke => invoke.time <= time).OrderBy (invoke => invoke.time).ToList ()) {
				invokes.Remove (due);
				Call (due.behaviour, due.method);
			}
			screen.Clear ();
			buttons = 0;
			foreach (MonoBehaviour behaviour in Behaviours (true)) {
				Call (behaviour, "OnGUI");
			}
			Engine.click = -1;
			Engine.key = KeyCode.None;
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				Load (level);
			}
		}

		static List<MonoBehaviour> Behaviours (bool running)
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => !running || b.enabled).ToList ();
		}

		static void Call (MonoBehaviour behaviour, string method)
		{
			behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, null);
		}
	}

	// One GUI call of a frame: kind is "texture", "label" or "button"; name is the texture's or the style's.
	public record Drawn (string kind, string name, string text, Rect rect);
}
