// Stand-in for Unity's Application, PlayerPrefs, Screen, Time, Input and audio classes: the members that
// the scripts call, working on the Engine stand-in. Saved values go to PlayerPrefs.txt in the working folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// Loads the build index after the frame.
		public static void LoadLevel (int index)
		{
			Engine.nextLevel = index;
		}

		public static void OpenURL (string url)
		{
			MonoBehaviour.print ("OpenURL " + url);
		}

		public static void Quit ()
		{
			MonoBehaviour.print ("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = File.Exists (file) ? File.ReadAllLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1])) : new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			values.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void Save ()
		{
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		// One frame at 30 frames a second, scaled like Unity's.
		public static float deltaTime { get { return timeScale / 30f; } }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && key == Engine.key;
		}

		public static bool GetKeyDown (string name)
		{
			return Engine.key != KeyCode.None && name == Engine.key.ToString ().ToLower ();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play ()
		{
			MonoBehaviour.print ("AudioSource plays " + clip.name);
		}
	}
}
