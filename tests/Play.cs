using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the start's scenes and commands. Each test begins from cleared prefs, as a
/// first start would, with time running.
/// </summary>
public abstract class Play
{
	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.quit = false;
		GameGUI.UnDraw ();
		Engine.log.Clear ();
	}

	protected static void Start (int level = 1)
	{
		Host.Start (level);
	}

	// Loads the game scene of this mode (scene_no 1 classic, 2 survival) as the menu would.
	protected static GameGUI StartGame (int scene_no)
	{
		PlayerPrefs.SetInt ("scene_no", scene_no);
		Start (scene_no + 1);
		return Object.FindObjectOfType<GameGUI> ();
	}

	// Presses, in turn, the buttons drawn with these styles on the screen last drawn.
	protected static void Click (params string[] styles)
	{
		foreach (string style in styles) {
			int button = Engine.screen.Where (drawn => drawn.kind == "button").Select (drawn => drawn.name).ToList ().IndexOf (style);
			Assert.True (button >= 0, style + " is not on the screen");
			Host.Run ("click " + button);
		}
	}

	protected static void Back ()
	{
		Host.Run ("key escape");
	}

	protected static void Wait (float seconds)
	{
		Host.Run ("wait " + seconds);
	}

	protected static bool Shows (string name)
	{
		return Engine.screen.Any (drawn => drawn.name == name);
	}

	protected static string[] Labels ()
	{
		return Engine.screen.Where (drawn => drawn.kind == "label").Select (drawn => drawn.text).ToArray ();
	}
}
