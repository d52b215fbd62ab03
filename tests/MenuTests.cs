using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstStartSeedsTheSavedKeysAndTurnsSoundOn ()
	{
		// The listener starts muted, so reading 1 afterwards shows that the menu turned sound on.
		AudioListener.volume = 0;
		Start ();
		// A first start saves each of these keys with its starting value; sound 1 turns both
		// volumes up.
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
		// Keys that are already saved are not seeded over: 700 coins stay, and sound 0 mutes both
		// the listener and the menu's AudioSource.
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
		// Play (mySkin[1]) opens mode selection on classic and saves scene_no 1, although 2 was
		// saved.
		Click ("mySkin[1]");
		Assert.True (Shows ("modeBG"));
		Assert.True (Shows ("classicText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("scene_no"));
	}
}

public class MenuButtonTests : Play
{
	[Fact]
	public void RateAndMoreGamesOpenTheirStorePages ()
	{
		Start ();
		Click ("mySkin[2]", "mySkin[3]");
		Assert.Contains (Engine.log, line => line.StartsWith ("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Contains (Engine.log, line => line.StartsWith ("OpenURL https://play.google.com/store/apps/dev?id="));
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesBothVolumesAndSavesIt ()
	{
		Start ();
		AudioSource music = Object.FindObjectOfType<AudioSource> ();
		// mySkin[5] mutes and saves sound 0, zeroing both volumes. mySkin[6] reverses this, and
		// the mute button is drawn again.
		Click ("mySkin[5]");
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, music.volume);
		Click ("mySkin[6]");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, music.volume);
		Assert.True (Shows ("mySkin[5]"));
	}

	[Fact]
	public void FacebookLogsInFirstAndSharesOnTheNextPress ()
	{
		Start ();
		Click ("mySkin[7]");
		Assert.Contains ("Facebook login with email, user_birthday, user_friends", Engine.log);
		Assert.DoesNotContain (Engine.log, line => line.StartsWith ("Facebook share dialog"));
		Click ("mySkin[7]");
		Assert.Contains (Engine.log, line => line.StartsWith ("Facebook share dialog: contentURL="));
	}

	[Fact]
	public void TwitterOpensTheLoginDialog ()
	{
		Start ();
		Click ("mySkin[8]");
		Assert.Contains ("Twitter login dialog (external browser: False)", Engine.log);
	}

	[Fact]
	public void LeaderboardSignsInAndTheLeaderboardsOpen ()
	{
		Start ();
		Click ("mySkin[9]");
		Assert.Contains ("Play Games leaderboards shown", Engine.log);
		Assert.False (GameCenter.show_leaderboard);
	}
}

public class ShopTests : Play
{
	[Fact]
	public void RadarCostsFiveHundredCoinsOnceThenShowsAlreadyUnlocked ()
	{
		// The radar costs 500, so 400 coins are too few and nothing is saved. mySkin[17] opens the
		// shop, [33] buys the radar and [12] goes back.
		PlayerPrefs.SetInt ("coins", 400);
		Start ();
		Click ("mySkin[17]", "mySkin[33]");
		Assert.Contains ("NOT ENOUGH COINS !", Labels ());
		Assert.Equal (0, PlayerPrefs.GetInt ("radar"));
		Click ("mySkin[12]");
		Assert.True (Shows ("mainMenuBG"));

		// With 600 coins the buy leaves 100 and saves radar 1. After closing with mySkin[34], a
		// second buy costs nothing and saves radar 2.
		PlayerPrefs.SetInt ("coins", 600);
		Click ("mySkin[17]", "mySkin[33]");
		Assert.True (Shows ("radarUnlockedBG"));
		Assert.Equal (1, PlayerPrefs.GetInt ("radar"));
		Assert.Equal (100, PlayerPrefs.GetInt ("coins"));
		Click ("mySkin[34]", "mySkin[17]", "mySkin[33]");
		Assert.True (Shows ("radarAlreadyUnlockedBG"));
		Assert.Equal (2, PlayerPrefs.GetInt ("radar"));
		Assert.Equal (100, PlayerPrefs.GetInt ("coins"));
		Click ("mySkin[34]");
		Assert.True (Shows ("mainMenuBG"));
	}

	[Fact]
	public void ToastDisappearsAfterTwoSeconds ()
	{
		// The label is still up at 1.5 seconds and gone by 2.1.
		Start ();
		Click ("mySkin[17]", "mySkin[33]");
		Wait (1.5f);
		Assert.Contains ("NOT ENOUGH COINS !", Labels ());
		Wait (0.6f);
		Assert.DoesNotContain ("NOT ENOUGH COINS !", Labels ());
	}
}

public class ModeTests : Play
{
	[Fact]
	public void LocationLeadsToTheMapTheUnlockPopupOrWeaponChoiceAndBackResetsToClassic ()
	{
		// mySkin[10], the classic location, opens the wave map. [50] switches to survival and
		// saves scene_no 2; while location is 0, its location [18] shows the unlock popup.
		PlayerPrefs.SetInt ("gun_no", 3);
		Start ();
		Click ("mySkin[1]", "mySkin[10]");
		Assert.True (Shows ("mapBG"));
		Click ("mySkin[12]", "mySkin[50]");
		Assert.Equal (2, PlayerPrefs.GetInt ("scene_no"));
		Assert.True (Shows ("survivalText"));
		Click ("mySkin[18]");
		Assert.True (Shows ("mapPopup"));
		// Once location is 1, closing the popup ([36]) and pressing [11] reaches the weapon
		// screen, which resets gun_no from 3 to 1. Back then [12] return to the menu with scene_no
		// 1.
		PlayerPrefs.SetInt ("location", 1);
		Click ("mySkin[36]", "mySkin[11]");
		Assert.True (Shows ("weaponBG"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gun_no"));
		Back ();
		Click ("mySkin[12]");
		Assert.True (Shows ("mainMenuBG"));
		Assert.Equal (1, PlayerPrefs.GetInt ("scene_no"));
	}

	[Fact]
	public void SurvivalUnlockCostsOneThousandCoins ()
	{
		// Survival costs 1000: 999 fails, while exactly 1000 unlocks it and leaves 0. The location
		// button mySkin[11] is then drawn.
		PlayerPrefs.SetInt ("coins", 999);
		Start ();
		Click ("mySkin[1]", "mySkin[50]", "mySkin[18]", "mySkin[35]");
		Assert.Contains ("NOT ENOUGH COINS !", Labels ());
		Assert.Equal (0, PlayerPrefs.GetInt ("location"));
		PlayerPrefs.SetInt ("coins", 1000);
		Click ("mySkin[35]");
		Assert.Contains ("SURVIVAL MODE UNLOCKED !", Labels ());
		Assert.Equal (1, PlayerPrefs.GetInt ("location"));
		Assert.Equal (0, PlayerPrefs.GetInt ("coins"));
		Assert.True (Shows ("mySkin[11]"));
	}

	[Fact]
	public void WaveMapShowsTheUnlockedWavesAndSavesTheChosenOne ()
	{
		// Wave buttons start at mySkin[37] for index 0. With UnlockedWaveIndex 2, [39] shows and
		// [40], index 3, does not. A pressed wave is saved as WaveIndex, and gun_no resets to 1.
		PlayerPrefs.SetInt ("UnlockedWaveIndex", 2);
		PlayerPrefs.SetInt ("gun_no", 3);
		Start ();
		Click ("mySkin[1]", "mySkin[10]");
		Assert.True (Shows ("mySkin[39]"));
		Assert.False (Shows ("mySkin[40]"));
		Click ("mySkin[39]");
		Assert.Equal (2, PlayerPrefs.GetInt ("WaveIndex"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gun_no"));
		Assert.True (Shows ("weaponBG"));
	}

	[Fact]
	public void GunsAreBoughtForTheirPriceAndOwnedOnesSelected ()
	{
		// From 2000 coins, [23] buys and selects gun2, and [25] buys another, leaving 300. [24]
		// then fails without charging, [19] and [20] select the owned guns 1 and 2, and [12]
		// returns to the map.
		PlayerPrefs.SetInt ("coins", 2000);
		Start ();
		Click ("mySkin[1]", "mySkin[10]", "mySkin[37]", "mySkin[23]");
		Assert.Equal (1, PlayerPrefs.GetInt ("gun2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("gun_no"));
		Assert.True (Shows ("gun2"));
		Click ("mySkin[25]");
		Assert.Equal (300, PlayerPrefs.GetInt ("coins"));
		Click ("mySkin[24]");
		Assert.Contains ("NOT ENOUGH COINS !", Labels ());
		Assert.Equal (0, PlayerPrefs.GetInt ("gun3"));
		Assert.Equal (300, PlayerPrefs.GetInt ("coins"));
		Click ("mySkin[19]");
		Assert.Equal (1, PlayerPrefs.GetInt ("gun_no"));
		Click ("mySkin[20]");
		Assert.Equal (2, PlayerPrefs.GetInt ("gun_no"));
		Click ("mySkin[12]");
		Assert.True (Shows ("mapBG"));
	}

	[Fact]
	public void WithAdsTheInterstitialShowsThenClassicLoadsAfterTwoSeconds ()
	{
		Start ();
		// mySkin[51] starts the game, and with ads the interstitial shows at once. The classic
		// scene, build index 2, loads between 1.5 and 2.1 seconds later.
		Click ("mySkin[1]", "mySkin[10]", "mySkin[37]", "mySkin[51]");
		Assert.Contains ("Interstitial ad shows", Engine.log);
		Assert.True (Shows ("loading_bg"));
		Wait (1.5f);
		Assert.Equal (1, Application.loadedLevel);
		Wait (0.6f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void WithoutAdsSurvivalLoadsAfterTheLoadingScreen ()
	{
		PlayerPrefs.SetInt ("no_ads", 1);
		PlayerPrefs.SetInt ("location", 1);
		Start ();
		Click ("mySkin[1]", "mySkin[50]", "mySkin[11]", "mySkin[51]");
		Assert.DoesNotContain ("Interstitial ad shows", Engine.log);
		Assert.True (Shows ("loading_bg"));
		Wait (2.1f);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyWalksOneScreenBackAndTheExitScreenQuitsOrReturns ()
	{
		// The back key steps from the map to mode selection to the main menu, and closes the shop.
		// On the main menu it opens the exit screen, where [27] returns and [26] quits through
		// Application.Quit, setting Engine.quit.
		Start ();
		Click ("mySkin[1]", "mySkin[10]");
		Back ();
		Assert.True (Shows ("modeBG"));
		Back ();
		Assert.True (Shows ("mainMenuBG"));
		Click ("mySkin[17]");
		Back ();
		Assert.True (Shows ("mainMenuBG"));
		Back ();
		Assert.True (Shows ("exitBG"));
		Click ("mySkin[27]");
		Assert.True (Shows ("mainMenuBG"));
		Back ();
		Click ("mySkin[26]");
		Assert.True (Engine.quit);
	}
}
