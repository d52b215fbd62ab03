// The start: plays the host's part for the game's scripts on the engine stand-in. It builds the scenes
// as the build's scene list would hold them, fills the inspector's fields with blank placeholder art,
// and turns the player's commands (click N, key escape, wait S, set FIELD VALUE, call METHOD, quit) into frames.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	static void Main ()
	{
		Start (1);
		Console.Write (Screen ());
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit";) {
			Run (line.Trim ());
			Console.Write (Screen ());
		}
		// Unity's player writes the saved values to disk as the game ends.
		PlayerPrefs.Save ();
	}

	public static void Start (int level)
	{
		Engine.buildScene = Build;
		Engine.Load (level);
		Engine.Frame ();
	}

	// 1 the menu, 2 classic and 3 survival.
	static void Build (int level)
	{
		if (level == 1) {
			GameObject camera = new GameObject ("Main Camera");
			Add<AudioSource> (camera);
			Add<MainMenu> (camera);
			Add<GameCenter> (camera);
		} else {
			GameObject player = new GameObject ("Player") { tag = "Player" };
			Add<AudioSource> (player);
			Add<GameGUI> (player).waves = Enumerable.Range (1, 12).Select (i => new GameObject ("Wave " + i)).ToArray ();
			Add<Buttons> (player);
			Add<RadarSystem> (player);
		}
	}

	// Every Texture, AudioClip and GUISkin field gets a blank placeholder named after the field.
	static T Add<T> (GameObject gameObject) where T : Component, new()
	{
		T component = gameObject.AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			string name = field.Name;
			if (field.FieldType == typeof (GUISkin)) {
				field.SetValue (component, new GUISkin { name = name, customStyles = Enumerable.Range (0, 56).Select (i => new GUIStyle { name = name + "[" + i + "]", normal = { background = Blank (name + "[" + i + "]") } }).ToArray () });
			} else if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (component, new AudioClip { name = name });
			} else if (typeof (Texture).IsAssignableFrom (field.FieldType)) {
				field.SetValue (component, Blank (name));
			}
		}
		return component;
	}

	static Texture2D Blank (string name)
	{
		return new Texture2D (64, 64) { name = name };
	}

	// A click or a key is one frame, then one more to show what it did.
	public static void Run (string command)
	{
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		if (words [0] == "click") {
			Engine.Frame (int.Parse (words [1]));
			Engine.Frame ();
		} else if (words [0] == "key") {
			Engine.Frame (-1, Enum.Parse<KeyCode> (words [1], true));
			Engine.Frame ();
		} else if (words [0] == "wait") {
			for (int frame = 0; frame < float.Parse (words [1]) * 30; frame++) {
				Engine.Frame ();
			}
		} else if (words [0] == "set") {
			// What the game's other scripts (shooting, zombies) would do: set GameGUI's static field.
			FieldInfo field = typeof (GameGUI).GetField (words [1]);
			field.SetValue (null, Convert.ChangeType (words [2], field.FieldType));
			Engine.Frame ();
		} else if (words [0] == "call") {
			typeof (GameGUI).GetMethod (words [1]).Invoke (UnityEngine.Object.FindObjectOfType<GameGUI> (), null);
			Engine.Frame ();
		}
	}

	/// <summary>
	/// What the game printed since the last screen, then the scene's index and what the last frame
	/// drew, buttons numbered. A run of the same line, or of the same few lines in turn (each frame's
	/// Update and OnGUI), comes once with its count.
	/// </summary>
	public static string Screen ()
	{
		StringBuilder text = new StringBuilder ();
		var log = Engine.log;
		for (int i = 0; i < log.Count;) {
			int length = 1, times = 1;
			for (int period = 1; period <= 4; period++) {
				int repeats = 1;
				while (i + (repeats + 1) * period <= log.Count && Enumerable.Range (0, period).All (k => log [i + k] == log [i + repeats * period + k])) {
					repeats++;
				}
				if (repeats > 1 && repeats * period > length * times) {
					length = period;
					times = repeats;
				}
			}
			for (int k = 0; k < length; k++) {
				text.AppendLine (log [i + k] + (times > 1 ? " (x" + times + ")" : ""));
			}
			i += length * times;
		}
		log.Clear ();
		text.AppendLine ("scene " + Application.loadedLevel);
		int button = 0;
		foreach (Drawn drawn in Engine.screen) {
			text.AppendLine (drawn.kind == "button" ? "  [" + button++ + "] button " + drawn.name : "  " + drawn.kind + " " + drawn.name + (drawn.text == null ? "" : " \"" + drawn.text + "\""));
		}
		return text.ToString ();
	}
}
