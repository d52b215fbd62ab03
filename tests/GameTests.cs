/*
 * Plays the classic and survival scenes through the shared Play helpers. Each test saves
 * PlayerPrefs values, starts a mode and changes GameGUI's static fields as shooting would. It then
 * lets time pass and checks the saved values, the log and the names of what OnGUI drew. Buttons
 * and pictures are picked by the names of their placeholder art; on the pause screen,
 * sniper_skin[1] to [4] pause, resume, restart and go to the menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void ClassicStartsTheSavedWaveAndTheHudShowsItsCounts ()
	{
		// A saved WaveIndex of 3 makes the fourth of the twelve wave objects the only active one,
		// and the score starts at 11.
		PlayerPrefs.SetInt ("WaveIndex", 3);
		PlayerPrefs.SetInt ("sound", 0);
		GameGUI gui = StartGame (1);
		Assert.Equal (11, GameGUI.score);
		Assert.Equal (new[] { 3 }, Enumerable.Range (0, 12).Where (i => gui.waves [i].activeSelf));
		Assert.Equal (0, AudioListener.volume);
		GameGUI.coins = 12;
		// With 12 coins and a bullet_size of 3, the HUD's labels read 12, 6 and 2, and the bullet
		// texture is drawn three times.
		GameGUI.bullet_size = 3;
		Wait (0.1f);
		Assert.Equal (new[] { "12", "6", "2" }, Labels ());
		Assert.Equal (3, Engine.screen.Count (drawn => drawn.name == "bullet"));
	}

	[Fact]
	public void WaveEndsAtItsThresholdThenUnlocksPaysAndShowsTheAdAndMap ()
	{
		// Wave index 3 ends at a score of 17. As the highest unlocked wave, it raises
		// UnlockedWaveIndex to 4 at once, before any coins are paid.
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 3);
		PlayerPrefs.SetInt ("WaveIndex", 3);
		PlayerPrefs.SetInt ("coins", 100);
		PlayerPrefs.SetInt ("score", 40);
		StartGame (1);
		GameGUI.coins = 12;
		GameGUI.score = 17;
		Wait (0.1f);
		Assert.True (Shows ("regionCompleted"));
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedWaveIndex"));
		Assert.Equal (100, PlayerPrefs.GetInt ("coins"));
		// The coins are paid only after the completed banner: 100 + 12 = 112. The saved score of
		// 40 reaches 100, which matches 40 + 12 × 5.
		Wait (3);
		Assert.Equal (112, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (100, PlayerPrefs.GetInt ("score"));
		Assert.Single (Engine.log, "Interstitial ad shows");
		Assert.True (Shows ("mapBG"));
		Assert.True (Shows ("mySkin[41]"));
		Assert.False (Shows ("regionCompleted"));
		// A freshly loaded ad and another second still leave one ad line, so the map does not show
		// the ad again.
		SimpleGoogleAdmobScript.Instance.LoadInterstitial ();
		Wait (1);
		Assert.Single (Engine.log, "Interstitial ad shows");
	}

	[Fact]
	public void ReplayedWaveKeepsTheUnlockAndOverTwoHundredFiftyCoinsScoreTenEach ()
	{
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 5);
		PlayerPrefs.SetInt ("WaveIndex", 1);
		PlayerPrefs.SetInt ("no_ads", 1);
		StartGame (1);
		GameGUI.coins = 251;
		GameGUI.score = 6;
		Wait (3.2f);
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedWaveIndex"));
		Assert.Equal (251, PlayerPrefs.GetInt ("coins"));
		// Over 250 coins, each coin scores 10: 251 × 10 = 2510. A wave below the highest unlocked
		// one leaves UnlockedWaveIndex at 5.
		Assert.Equal (2510, PlayerPrefs.GetInt ("score"));
		Assert.DoesNotContain ("Interstitial ad shows", Engine.log);
		Assert.True (Shows ("mapBG"));
	}

	[Fact]
	public void LastWaveShowsAllRegionsCompletedThenTheCompletedScreenUnlocksSurvival ()
	{
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 11);
		PlayerPrefs.SetInt ("WaveIndex", 11);
		StartGame (1);
		GameGUI.score = 75;
		Wait (0.1f);
		Assert.True (Shows ("allRegionsCompleted"));
		Assert.Equal (12, PlayerPrefs.GetInt ("UnlockedWaveIndex"));
		Wait (3);
		Assert.True (Shows ("complete_bg"));
		// On the completed screen, this button unlocks survival (location 1) without coins and
		// sets the score to 66.
		Click ("sniper_skin[3]");
		Assert.Equal (1, PlayerPrefs.GetInt ("location"));
		Assert.Equal (66, GameGUI.score);

		PlayerPrefs.SetInt ("location", 0);
		GameGUI.score = 75;
		Wait (3.2f);
		Click ("sniper_skin[4]");
		Assert.Equal (1, PlayerPrefs.GetInt ("location"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void InGameMapReplaysAnUnlockedWaveOrGoesToTheMenu ()
	{
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 3);
		PlayerPrefs.SetInt ("WaveIndex", 3);
		PlayerPrefs.SetInt ("no_ads", 1);
		GameGUI gui = StartGame (1);
		GameGUI.score = 17;
		Wait (3.2f);
		// mySkin[41] on the map replays the next wave. WaveIndex becomes 4 and a new GameGUI loads
		// with wave 4 active, while the static score stays at 17, where index 3 ended.
		Click ("mySkin[41]");
		Assert.Equal (4, PlayerPrefs.GetInt ("WaveIndex"));
		Assert.NotSame (gui, Object.FindObjectOfType<GameGUI> ());
		Assert.True (Object.FindObjectOfType<GameGUI> ().waves [4].activeSelf);
		Assert.Equal (17, GameGUI.score);

		GameGUI.score = 23;
		Wait (3.2f);
		Click ("sniper_skin[4]");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PauseByButtonOrKeyFreezesTimeAndThePauseScreenResumesRestartsOrLeaves ()
	{
		PlayerPrefs.SetInt ("radar", 1);
		GameGUI gui = StartGame (1);
		Buttons controls = gui.GetComponent<Buttons> ();
		RadarSystem radar = gui.GetComponent<RadarSystem> ();
		Click ("sniper_skin[1]");
		Assert.True (Shows ("pause_bg"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (radar.enabled);
		Click ("sniper_skin[2]");
		Assert.Equal (1, Time.timeScale);
		Assert.True (radar.enabled);

		// The back key pauses too. A radar value of 2, which the shop saves for a repeated buy,
		// still turns the radar on, and 0 leaves it off.
		Back ();
		Assert.Equal (0, Time.timeScale);
		Assert.False (radar.enabled);
		PlayerPrefs.SetInt ("radar", 2);
		Click ("sniper_skin[2]");
		Assert.True (radar.enabled);
		Assert.True (controls.enabled);
		Assert.True (Shows ("zoombie_bg"));
		Back ();
		PlayerPrefs.SetInt ("radar", 0);
		Click ("sniper_skin[2]");
		Assert.False (radar.enabled);

		Back ();
		Click ("sniper_skin[3]");
		Assert.NotSame (gui, Object.FindObjectOfType<GameGUI> ());
		Assert.Equal (1, Time.timeScale);
		Back ();
		Click ("sniper_skin[4]");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SurvivalShowsHealthAndKillsAndDeathEndsInTheGameOverScream ()
	{
		GameGUI gui = StartGame (2);
		GameGUI.killed = 3;
		Wait (0.1f);
		Assert.Equal (new[] { "30" }, Labels ());
		Assert.True (Shows ("healthbar_front"));
		GameGUI.health_power = 0;
		Wait (0.1f);
		Assert.True (Shows ("youDied"));
		Assert.False (gui.GetComponent<Buttons> ().enabled);
		Assert.False (gui.GetComponent<RadarSystem> ().enabled);
		Assert.DoesNotContain ("AudioSource plays scream_sound", Engine.log);
		Wait (3);
		Assert.True (Shows ("gameover_bg"));
		Assert.Single (Engine.log, "AudioSource plays scream_sound");
		SimpleGoogleAdmobScript.Instance.LoadInterstitial ();
		Wait (1);
		Assert.Single (Engine.log, "Interstitial ad shows");
		Click ("sniper_skin[3]");
		// Restart reloads survival, which is build index 3 in Host.Build's numbering (1 menu, 2
		// classic, 3 survival).
		Assert.Equal (3, Application.loadedLevel);
		Assert.NotSame (gui, Object.FindObjectOfType<GameGUI> ());

		GameGUI.health_power = 0;
		Wait (0.1f);
		Back ();
		Click ("sniper_skin[3]");
		Assert.False (Shows ("youDied"));
	}

	[Fact]
	public void ClassicGameOverPaysTheRunsCoinsOnceAndGoesToTheMenu ()
	{
		PlayerPrefs.SetInt ("coins", 5);
		PlayerPrefs.SetInt ("no_ads", 1);
		GameGUI gui = StartGame (1);
		GameGUI.coins = 30;
		// ProcessGameOver pays the run's coins once: 5 + 30 = 35, and the score becomes 150, which
		// is 30 × 5. A classic game over plays no scream.
		gui.ProcessGameOver ();
		Wait (1);
		Assert.True (Shows ("gameover_bg"));
		Assert.Equal (35, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (150, PlayerPrefs.GetInt ("score"));
		Assert.DoesNotContain ("AudioSource plays scream_sound", Engine.log);
		Click ("sniper_skin[4]");
		Assert.Equal (1, Application.loadedLevel);
	}
}
