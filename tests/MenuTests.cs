using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstStartSeedsTheSavedKeysAndTurnsSoundOn ()
	{
		AudioListener.volume = 0;
		Start ();
		foreach (var (key, value) in new[] { ("check_point", 1), ("check_point_no", 1), ("location", 0), ("coins", 0), ("score", 0), ("gun2", 0), ("gun3", 0), ("gun4", 0), ("gun_no", 1), ("scene_no", 1), ("no_ads", 0), ("radar", 0), ("sound", 1) }) {
			Assert.True (PlayerPrefs.HasKey (key), key);
			Assert.Equal (value, PlayerPrefs.GetInt (key));
		}
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, Object.FindObjectOfType<AudioSource> ().volume);
	}

	[Fact]
	public void LaterStartKeepsSavedValuesAndMutesWhenSoundIsOff ()
	{
		PlayerPrefs.SetInt ("coins", 700);
		PlayerPrefs.SetInt ("sound", 0);
		Start ();
		Assert.Equal (700, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Object.FindObjectOfType<AudioSource> ().volume);
	}

	[Fact]
	public void MainMenuShowsScoreAndCoinsAndPlayOpensClassicModeSelection ()
	{
		PlayerPrefs.SetInt ("score", 40);
		PlayerPrefs.SetInt ("coins", 700);
		PlayerPrefs.SetInt ("scene_no", 2);
		Start ();
		Assert.True (Shows ("mainMenuBG"));
		Assert.Equal (new[] { "40", "700" }, Labels ());
		Click ("mySkin[1]");
		Assert.True (Shows ("modeBG"));
		Assert.True (Shows ("classicText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("scene_no"));
	}
}
