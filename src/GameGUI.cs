/*
 * Runs the IMGUI screens of a Unity level: wave HUD, health HUD, pause, game over, wave map,
 * completion screen and full-screen result overlays. Awake caches scene_no from PlayerPrefs. In
 * scene 1, Start activates one GameObject of waves from the saved "WaveIndex" and seeds the static
 * counters. Update then waits for score to hit that wave's target, calls Draw and, 3 seconds
 * later, a Process method by Invoke that banks coins and opens an interstitial, the map or the
 * completion screen. Other scenes draw a health bar and queue game over once health_power reaches
 * zero. OnGUI shows one screen by a fixed priority, then draws any overlay on top.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	public Texture2D newwave_tex;
	public Texture2D checkpoint_tex;
	public Texture2D magzine;
	public Texture2D bullet;

	public Texture2D mapBG;
	public Texture pause_bg;
	public Texture2D gameover_bg;
	public Texture2D coins_bg;
	public Texture2D zoombie_bg;
	public Texture2D civilian_bg;
	public Texture2D score_bg;
	public Texture2D complete_bg;


	public Texture2D healthbar_back;
	public Texture2D healthbar_front;

	public GameObject[] waves;

	public GameObject sniper1;
	public GameObject sniper2;
	
	/// <summary>
	/// In scene 1 this is compared with cumulative per-wave targets in Update; each StartWaveN
	/// seeds it with the previous wave's target, so wave 2 starts at 2 and ends at 6.
	/// </summary>
	public static int score;
	public static int coins;

	/// <summary>
	/// OnGUI draws this many bullet icons, stacked upward over the magazine image.
	/// </summary>
	public static int bullet_size;
	public static int zoombies_count,killed;
	/// <summary>
	/// wave_index picks the element of waves that is active and which completion target Update
	/// checks. scene_no is read once in Awake and switches the mode of both Update and OnGUI.
	/// </summary>
	int civilian_count,wave_index,scene_no;
	/// <summary>
	/// Set by ShowMap. Once true, Update stops checking wave targets and OnGUI draws the wave map
	/// instead of the HUD.
	/// </summary>
	bool is_map;
	public static bool is_over;
	bool is_newwave,is_checkpoint;
	public static bool is_pause;
	bool is_coin_added;
	bool is_complete;
	/// <summary>
	/// Running vertical position, as a fraction of screen height, for the next bullet icon. It is
	/// reset to 0.56 at the first icon of every GUI pass.
	/// </summary>
	float bullet_mag;

	/// <summary>
	/// Used directly as the health bar's width fraction, so Start's 0.23 is a full bar. At or below
	/// zero, OnGUI starts game over in scenes other than 1.
	/// </summary>
	public static float health_power;


	public GUISkin sniper_skin;
	public GUISkin mySkin;

	public AudioClip scream_sound;
	public AudioClip play_sound;

    /// <summary>
    /// Screen-fraction positions of the twelve wave buttons on the map; button k is drawn at (rkx,
    /// rky).
    /// </summary>
    public float r1x,r1y;
    public float r2x, r2y;
    public float r3x, r3y;
    public float r4x, r4y;
    public float r5x, r5y;
    public float r6x, r6y;
    public float r7x, r7y;
    public float r8x, r8y;
    public float r9x, r9y;
    public float r10x, r10y;
    public float r11x, r11y;
    public float r12x, r12y;

    public float r1w = 0.1f, r1h = 0.1953125f;
    public float r2w = 0.1020833f, r2h = 0.165625f;
    public float r3w = 0.1052083f, r3h = 0.1453125f;
    public float r4w = 0.10625f, r4h = 0.1953125f;
    public float r5w = 0.1041667f, r5h = 0.165625f;
    public float r6w = 0.1052083f, r6h = 0.1453125f;
    public float r7w = 0.1041667f, r7h = 0.1125f;
    public float r8w = 0.1041667f, r8h = 0.1953125f;
    public float r9w = 0.103125f, r9h = 0.165625f;
    public float r10w = 0.1177083f, r10h = 0.1453125f;
    public float r11w = 0.109375f, r11h = 0.1125f;
    public float r12w = 0.1114583f, r12h = 0.1125f;


    /// <summary>
    /// Two-color blink state for ChangeColor: colorIndex selects the current color and time
    /// accumulates seconds since the last switch.
    /// </summary>
    private Color[] colors = new Color[] { Color.white, Color.blue };
    private int colorIndex;
    private float time;


	public Texture2D regionCompleted;
	public Texture2D allRegionsCompleted;
    public Texture2D regionFailed;
    public Texture2D youDied;

    /// <summary>
    /// Result overlays set by Draw and cleared by UnDraw. They are static, so they stay up across
    /// instances until cleared, and the end of OnGUI draws only the first one that is set.
    /// </summary>
    public static bool isRegionCompleted;
	public static bool isAllRegionsCompleted;
    public static bool isRegionFailed;
    public static bool AreYouDied;


	// Use this for initialization
	void Awake() {

		// Read in Awake so that scene_no is set before Start and before the first Update or OnGUI
		// uses it.
		scene_no = PlayerPrefs.GetInt("scene_no");

		print("scene no" + scene_no);

		// With ads enabled the banner is hidden and an interstitial is preloaded, so the Process
		// methods can later check IsInterstitialLoaded.
		if(PlayerPrefs.GetInt("no_ads") == 0) {
			SimpleGoogleAdmobScript.Instance.HideBanner();
			SimpleGoogleAdmobScript.Instance.LoadInterstitial();
		}

		// A saved sound value of 0 mutes all audio through the global listener volume; any other
		// value restores full volume.
		if(PlayerPrefs.GetInt("sound") == 0) {
			AudioListener.volume = 0f;
		}
		else {
			AudioListener.volume = 1f;
		}
	}

    /// <summary>
    /// Set by UpdateRewardsRegionMode so coins are banked at most once per instance. It also stops
    /// Update from queuing another wave-end handler.
    /// </summary>
    bool coinscoreAdded = false;

	void Start () {

		// Static fields keep their values across scene loads, so every counter and flag shared
		// with other scripts is reset here.
		score = 0;
		wave_index = 0;
		
		is_over = false;
		is_newwave = false;
		is_checkpoint = false;
		is_pause = false;
		is_coin_added = false;
		is_complete = false;
		bullet_mag = 0.56f;

		coins = 0;
		civilian_count = 1;
		zoombies_count = 2;
		killed = 0;

		health_power = 0.23f;
		// The result overlays are static: one still up when the last scene was left from the pause
		// screen is cleared here.
		UnDraw();

		// waveselection places the level at a saved checkpoint. For any WaveIndex from 0 to 11 the
		// StartWaveN call below then disables every wave again and overrides its state.
		if(scene_no == 1) {
			waveselection(waves);
		}

		if(PlayerPrefs.GetInt("scene_no") == 1) {
			// Written by a map button before the scene reloads. For example, 3 leads to
			// StartWave4: wave_index 3, score 11, six zombies and two civilians.
			int wave_number = PlayerPrefs.GetInt("WaveIndex");
			
			if(wave_number == 0) {
				StartWave1();
			}
			else if(wave_number == 1) {
				StartWave2();
			}
			else if(wave_number == 2) {
				StartWave3();
			}
			else if(wave_number == 3) {
				StartWave4();
			}
			else if(wave_number == 4) {
				StartWave5();
			}
			else if(wave_number == 5) {
				StartWave6();
			}
			else if(wave_number == 6) {
				StartWave7();
			}
			else if(wave_number == 7) {
				StartWave8();
			}
			else if(wave_number == 8) {
				StartWave9();
			}
			else if(wave_number == 9) {
				StartWave10();
			}
			else if(wave_number == 10) {
				StartWave11();
			}
			else if(wave_number == 11) {
				StartWave12();
			}
		}
	}
	
	/// <summary>
	/// Deactivates the previous wave, activates the current one and shows the new-wave banner for 4
	/// seconds; wave_index must be at least 1 and below waves.Length.
	/// </summary>
	void startnewwave() {
		
		print("wave " + waves.Length);
		
		waves[wave_index - 1].SetActive(false);
		waves[wave_index].SetActive(true);


		is_checkpoint = false;
		is_newwave = true;
		// Invoke runs on scaled time, so the banner stays up for as long as the game is paused.
		Invoke("cancelwave", 4f);
	}
	
	void cancelwave() {
		is_newwave = false;
	}
	
	void playsound() {
	}
	
	/// <summary>
	/// Reads check_point_no 1 to 4, keeps one wave active with every other wave off, and seeds
	/// wave_index, score and zoombies_count for it. Any other value changes nothing.
	/// </summary>
	void waveselection(GameObject[] waves) {

		if(PlayerPrefs.GetInt("check_point_no") == 1) {
			print("no 1");
			
			for(int i=0 ; i<waves.Length ; i++) {
				if(i == 0) {
					waves[i].SetActive(true);
					wave_index = 0;
					
					score = 0;
					zoombies_count = 2;	
					civilian_count = 1;
				}
				else {
					waves[i].SetActive(false);
				}
			}
		}
		else if(PlayerPrefs.GetInt("check_point_no") == 2) {
			print("no 2");
			
			for(int i=0 ; i<waves.Length ; i++) {
				if(i == 3) {
					waves[i].SetActive(true);
					wave_index = 2;
					
					
					score = 11;
					zoombies_count = 6;	
				}
				else {
					waves[i].SetActive(false);
				}
			}
		}
		else if(PlayerPrefs.GetInt("check_point_no") == 3) {
			print("no 3");
			
			for(int i=0 ; i<waves.Length ; i++) {
				if(i == 6) {
					waves[i].SetActive(true);
					wave_index = 6;
					
					
					score = 29;
					zoombies_count = 7;	
				}
				else {
					waves[i].SetActive(false);
				}
			}
		}
		else if(PlayerPrefs.GetInt("check_point_no") == 4) {
			print("no 4");
			
			for(int i=0 ; i<waves.Length ; i++) {
				if(i == 9) {
					waves[i].SetActive(true);
					
					wave_index = 9;
					score = 50;
					zoombies_count = 8;	
				}
				else {
					waves[i].SetActive(false);
				}
			}
		}
	}


	/// <summary>
	/// Turns off every wave object; an empty array leaves nothing to do.
	/// </summary>
	void DisableAllWaves() {
		if(waves.Length > 0) {
			for(int i=0 ; i<waves.Length ; i++) {
				waves[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Each StartWaveN sets score to the previous wave's target, sets the counters, turns every
	/// wave off and then turns on waves[wave_index]. The starting scores run 0, 2, 6, 11, 17, 23,
	/// 29, 36, 43, 50, 58, 66, and waves needs at least wave_index + 1 entries.
	/// </summary>
	public void StartWave1() {
		score = 0;
		wave_index = 0;
		
		
		zoombies_count = 2;	
		civilian_count = 1;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave2() {
		score = 2;
		wave_index = 1;
		
		
		zoombies_count = 4;	
		civilian_count = 1;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave3() {
		score = 6;
		wave_index = 2;
		
		
		zoombies_count = 5;	
		civilian_count = 2;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave4() {
		score = 11;
		wave_index = 3;
		
		
		zoombies_count = 6;	
		civilian_count = 2;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave5() {
		score = 17;
		wave_index = 4;
		
		
		zoombies_count = 6;	
		civilian_count = 2;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave6() {
		score = 23;
		wave_index = 5;
		
		
		zoombies_count = 6;	
		civilian_count = 2;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave7() {
		score = 29;
		wave_index = 6;
		
		
		zoombies_count = 7;	
		civilian_count = 3;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave8() {
		score = 36;
		wave_index = 7;
		
		
		zoombies_count = 7;	
		civilian_count = 3;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave9() {
		score = 43;
		wave_index = 8;
		
		
		zoombies_count = 7;	
		civilian_count = 4;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave10() {
		score = 50;
		wave_index = 9;
		
		
		zoombies_count = 8;	
		civilian_count = 4;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	public void StartWave11() {
		score = 58;
		wave_index = 10;
		
		
		zoombies_count = 8;	
		civilian_count = 3;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}
	/// <summary>
	/// The last wave starts at 66 and Update ends the level at 75, so it takes 9 points.
	/// </summary>
	public void StartWave12() {
		score = 66;
		wave_index = 11;
		
		
		zoombies_count = 9;	
		civilian_count = 3;
		
		DisableAllWaves();
		
		waves[wave_index].SetActive(true);
	}

    private void Update() 
	{
		// Logs the saved wave, the counters and the score on every frame.
		print("Wave Index : " + PlayerPrefs.GetInt("WaveIndex") + " | Zoombie : " + zoombies_count + " | Civil : " + civilian_count + " | Score : " + score);

		if(Input.GetKeyDown("escape")) 
		{
			// Escape pauses and freezes scaled time. Resume restores timeScale and, when the radar
			// is bought (any saved value but 0), turns RadarSystem back on.
			is_pause = true;
			GetComponentInChildren<RadarSystem>().enabled = false;
			
			// With timeScale at 0, any Invoke still pending waits, so a queued wave-end handler
			// runs only after the game resumes.
			Time.timeScale = 0f;
		}

		if(scene_no == 1) {
			// A wave's end is handled once: nothing more is queued while its handler is pending or
			// after it has paid the rewards.
			if(!is_map &&  !is_complete && !is_over && !is_pause && !IsInvoking() && !coinscoreAdded) {

				// Only an exact match of score and wave_index triggers the end of a wave. For
				// example, with wave_index 0 and score 2 the next wave is unlocked, overlay 0 is
				// shown and ProcessWaveCompleted runs 3 seconds later.
				if(score == 2 && wave_index == 0) {

					// Unlocks advance only from exactly the previous value, so replaying an
					// earlier wave never lowers or skips saved progress; with 5 saved, finishing
					// wave 0 leaves 5.
					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 0)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 1);
						
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 6 && wave_index == 1) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 1)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 2);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 11 && wave_index == 2) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 2)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 3);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 17 && wave_index == 3) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 3)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 4);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 23 && wave_index == 4) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 4)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 5);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 29 && wave_index == 5) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 5)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 6);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 36 && wave_index == 6) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 6)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 7);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 43 && wave_index == 7) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 7)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 8);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 50 && wave_index == 8) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 8)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 9);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 58 && wave_index == 9) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 9)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 10);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 66 && wave_index == 10) {

					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 10)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 11);
					
					Draw(0);
					Invoke ("ProcessWaveCompleted", 3.0f);
				}
				else if(score == 75 && wave_index == 11) {

					// Finishing the twelfth wave at score 75 shows overlay 1 and ends the level
					// through ProcessLevelCompleted instead of returning to the map.
					if(PlayerPrefs.GetInt ("UnlockedWaveIndex") == 11)
						PlayerPrefs.SetInt("UnlockedWaveIndex", 12);
					
					Draw(1);
					Invoke ("ProcessLevelCompleted", 3.0f);
				}
			}
		}
	}

	/// <summary>
	/// Switches between the two colors every 0.5 seconds of accumulated time and returns the
	/// current one; it is called from the map to tint the newest unlocked button.
	/// </summary>
	Color ChangeColor() {
		// OnGUI runs for every event of a frame; the blink advances on the repaint alone.
		if(Event.current.type == EventType.Repaint)
			time += Time.deltaTime;

		if(time > 0.5f) {
			colorIndex++;
			
			// Wraps to the first color after the last one.
			if(colorIndex > colors.Length - 1)
				colorIndex = 0;
			
			time = 0f;
		}
		
		return colors[colorIndex];
	}

	/// <summary>
	/// Draws the map background, a button that loads scene 1, and one button per unlocked wave:
	/// wave k appears once UnlockedWaveIndex is at least k, and the newest unlocked wave blinks.
	/// Clicking a wave stores WaveIndex and reloads this scene, so Start begins that wave.
	/// </summary>
	void map() {

		DrawBackground(mapBG);

		if(DrawButton(0.45f, 0.775f, 0.09739585f, 0.175f, sniper_skin, 4)) {
			// timeScale is global and stays at its value across scene loads, so it is restored
			// before leaving.
			Time.timeScale = 1.0f;
			Application.LoadLevel(1);
		}

		// Resets the tint so the blink color does not carry over to the next button.
		GUI.color = Color.white;



		//0
		int unlockIndex = PlayerPrefs.GetInt ("UnlockedWaveIndex");
		// The first wave is always shown, and it blinks while nothing else is unlocked.
		if(unlockIndex == 0) {
			GUI.color = ChangeColor ();
		}
		// Sized at 0.8 of the texture's size relative to the 960x640 layout.
		if(DrawButton(r1x, r1y, 0.8f, mySkin, 37)) {
			PlayerPrefs.SetInt ("WaveIndex", 0);
			Application.LoadLevel( Application.loadedLevel );
		}

		GUI.color = Color.white;
		//1
		if( unlockIndex >= 1) {
			if(unlockIndex == 1) {
				GUI.color = ChangeColor ();
			}
			if(DrawButton(r2x, r2y, 0.8f, mySkin, 38)) {
				PlayerPrefs.SetInt ("WaveIndex", 1);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;			
		//2
		if( unlockIndex >= 2) {
			if(unlockIndex == 2) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r3x, r3y, 0.8f, mySkin, 39)) {
				PlayerPrefs.SetInt ("WaveIndex", 2);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;			
		//3
		if( unlockIndex >= 3) {
			if(unlockIndex == 3) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r4x, r4y, 0.8f, mySkin, 40)) {
				PlayerPrefs.SetInt ("WaveIndex", 3);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;	
		//4
		if( unlockIndex >= 4) {
			if(unlockIndex == 4) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r5x, r5y, 0.8f, mySkin, 41)) {
				PlayerPrefs.SetInt ("WaveIndex", 4);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;	
		//5
		if( unlockIndex >= 5) {
			if(unlockIndex == 5) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r6x, r6y, 0.8f, mySkin, 42)) {
				PlayerPrefs.SetInt ("WaveIndex", 5);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;
		//6
		if( unlockIndex >= 6) {
			if(unlockIndex == 6) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r7x, r7y, 0.8f, mySkin, 43)) {
				PlayerPrefs.SetInt ("WaveIndex", 6);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;
		//7
		if( unlockIndex >= 7) {
			if(unlockIndex == 7) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r8x, r8y, 0.8f, mySkin, 44)) {
				PlayerPrefs.SetInt ("WaveIndex", 7);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;
		//8
		if( unlockIndex >= 8) {
			if(unlockIndex == 8) {
				GUI.color = ChangeColor ();
			}			
			// This wave's button is drawn at 0.7 scale, unlike the 0.8 used for the others.
			if(DrawButton(r9x, r9y, 0.7f, mySkin, 45)) {
				PlayerPrefs.SetInt ("WaveIndex", 8);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;
		//9
		if( unlockIndex >= 9) {
			if(unlockIndex == 9) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r10x, r10y, 0.8f, mySkin, 46)) {
				PlayerPrefs.SetInt ("WaveIndex", 9);
				Application.LoadLevel( Application.loadedLevel );
			}
		}

		GUI.color = Color.white;
		//10
		if( unlockIndex >= 10) {
			if(unlockIndex == 10) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r11x, r11y, 0.8f, mySkin, 47)) {
				PlayerPrefs.SetInt ("WaveIndex", 10);
				Application.LoadLevel( Application.loadedLevel );
			}	
		}

		GUI.color = Color.white;
		//11
		if( unlockIndex >= 11) {
			if(unlockIndex == 11) {
				GUI.color = ChangeColor ();
			}			
			if(DrawButton(r12x, r12y, 0.8f, mySkin, 48)) {
				PlayerPrefs.SetInt ("WaveIndex", 11);
				Application.LoadLevel( Application.loadedLevel );
			}	
		}


	}

	public void ShowMap() {
		is_map = true;
	}

	/// <summary>
	/// Runs 3 seconds after a wave's overlay: clears the overlays and banks the coins. With ads on
	/// and an interstitial loaded, it saves Result 2 and shows the ad without setting any screen
	/// flag here; otherwise it opens the map.
	/// </summary>
	public void ProcessWaveCompleted() {

		UnDraw();
		UpdateRewardsRegionMode();

		if(PlayerPrefs.GetInt("no_ads") != 1) {
			if(SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded()) {
				PlayerPrefs.SetInt("Result", 2);
				PlayerPrefs.Save();

				SimpleGoogleAdmobScript.Instance.ShowInterstitial();	
			}
			else {
				ShowMap();
			}
		}
		else {
			ShowMap();		
		}
		
	}

	public void ShowCompletedScreen() {
		is_complete = true;
	}
	
	/// <summary>
	/// Same sequence for the final wave, with Result 3 and the completion screen as the fallback.
	/// </summary>
	public void ProcessLevelCompleted() {

		UnDraw();
		UpdateRewardsRegionMode();

		if(PlayerPrefs.GetInt("no_ads") != 1) {
			if(SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded()) {
				PlayerPrefs.SetInt("Result", 3);
				PlayerPrefs.Save();

				SimpleGoogleAdmobScript.Instance.ShowInterstitial();
			}
			else {
				ShowCompletedScreen();
			}
		}
		else {
			ShowCompletedScreen();
		}
	}

	public void ShowGameOverScreen() {
		is_over = true;
	}

	/// <summary>
	/// Banks nothing here; coins for the game-over path are added once by OnGUI's is_over branch.
	/// Result 4 marks this outcome before the ad is shown.
	/// </summary>
	public void ProcessGameOver() {

		UnDraw();
		
		if(PlayerPrefs.GetInt("no_ads") != 1) {
			if(SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded()) {
				PlayerPrefs.SetInt("Result", 4);
				PlayerPrefs.Save();

				SimpleGoogleAdmobScript.Instance.ShowInterstitial();	
			}
			else {
				ShowGameOverScreen();
			}
		}
		else {
			ShowGameOverScreen();	
		}
	}

    /// <summary>
    /// Draws one screen by priority (complete, game over, pause, map, then the in-game HUD) and
    /// then any result overlay on top. It runs several times a frame, once for each GUI event.
    /// </summary>
    void OnGUI() 
	{
		print("Scene Number : " + PlayerPrefs.GetInt("scene_no"));

		GUI.skin = sniper_skin;

		// The label font follows screen width; on a 1280-pixel-wide screen this gives 32.
		sniper_skin.customStyles[0].fontSize = (int)(Screen.width * 0.025);
		sniper_skin.customStyles[0].normal.textColor = Color.white;

		if(is_complete) {
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), complete_bg);	

			ShowAllRegionsCompletedScreenButtons();
		}
		else if(is_over) {
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), gameover_bg);			
			
			// is_coin_added limits this block to the first GUI pass of the game-over screen. Scene
			// 1 banks coins with a score bonus; other scenes play the scream clip instead.
			if(!is_coin_added) {
				is_coin_added = true;
				GetComponentInChildren<Buttons>().enabled = false;
				GetComponentInChildren<RadarSystem>().enabled = false;
				
				if(scene_no == 1) {
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
					
					// The bonus rate doubles above 250 coins: 250 coins add 1250 score, and 251
					// add 2510.
					if(coins <= 250) {
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + (coins * 5));
					}
					else {
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + (coins * 10));
					}
				}
				else {
					GetComponent<AudioSource>().clip = scream_sound;
					GetComponent<AudioSource>().loop = false;
					GetComponent<AudioSource>().volume = 1f;
					GetComponent<AudioSource>().Play();
				}
			}

			ShowGameOverScreenButtons();
		}
		else if(is_pause) {
			
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width *  1, Screen.height * 1), pause_bg);

			ShowPauseScreenButtons();
		}
		else if(is_map) {
			map();
		}
		else {

			// Wave HUD: coins, remaining zombies and civilians, each drawn as an icon with its
			// number beside it.
			if(scene_no == 1) {
				
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.02f, Screen.width * 0.15f, Screen.height * 0.09f), coins_bg);

                GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.022f, Screen.width * 0.18f, Screen.height * 0.1f), "" + coins, sniper_skin.customStyles[0]);

                
				GUI.DrawTexture(new Rect(Screen.width * 0.37f, Screen.height * 0.02f, (Screen.width * 0.078125f) * 1.2f, (Screen.height * 0.05625f)), zoombie_bg);

                GUI.Label(new Rect(Screen.width * 0.415f, Screen.height * 0.022f, Screen.width * 0.18f , Screen.height * 0.1f), "" + zoombies_count, sniper_skin.customStyles[0]);

				
				GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.015f,(Screen.width * 0.078125f) * 1.2f, (Screen.height * 0.05625f) * 1.14f), civilian_bg);

                GUI.Label(new Rect(Screen.width * 0.545f, Screen.height * 0.022f, Screen.width * 0.18f, Screen.height * 0.1f), "" + civilian_count, sniper_skin.customStyles[0]);
			    
			}
			else {
				// Clamps health at zero and disables the Player's Buttons and RadarSystem before
				// showing overlay 3.
				if(health_power <= 0) {
					health_power = 0;
					
					(GameObject.FindWithTag("Player").GetComponent<Buttons>()).enabled = false;
					(GameObject.FindWithTag("Player").GetComponent<RadarSystem>()).enabled = false;
					
					Draw (3);
					// Queued once, not on every GUI pass.
					if(!IsInvoking())
						Invoke("ProcessGameOver", 3f);
				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.4f,Screen.height * 0.02f,Screen.width * 0.16f,Screen.height * 0.09f), score_bg);

                // The displayed score is killed times 10 and does not use the static score.
                GUI.Label(new Rect(Screen.width * 0.458f, Screen.height * 0.022f, Screen.width * 0.18f, Screen.height * 0.1f), "" + (killed * 10), sniper_skin.customStyles[0]);
				
				
				GUI.DrawTexture(new Rect(Screen.width * 0.01f,Screen.height * 0f,Screen.width * 0.3f,Screen.height * 0.14f), healthbar_back);
				
				// Width is health_power times screen width, so 0.23 fills the bar and 0 draws
				// nothing.
				GUI.DrawTexture(new Rect(Screen.width * 0.078f,Screen.height * 0.03f,Screen.width * health_power,Screen.height * 0.08f), healthbar_front);
			}
			

			// The height is also scaled by Screen.width, so the button keeps its shape on any
			// aspect ratio.
			if(GUI.Button(new Rect(Screen.width * 0.92f, Screen.height * 0.01f, Screen.width * 0.075f, Screen.width * 0.07f), "", sniper_skin.customStyles[1])) {
				is_pause = true;
				GetComponentInChildren<RadarSystem>().enabled = false;
				
				Time.timeScale = 0f;
			}
			
			
			GUI.DrawTexture(new Rect(Screen.width * 0.9f, Screen.height * 0.2f, Screen.width * 0.08f, Screen.height * 0.4f), magzine);

			// Icon i is drawn at height fraction 0.56 - 0.03*i; for example, five bullets sit at
			// 0.56, 0.53, 0.50, 0.47 and 0.44. With zero bullets the loop body never runs.
			for(int i=0 ; i<bullet_size ; i++) {
				if(i == 0) {
					bullet_mag = 0.56f;	
				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.91f,Screen.height * bullet_mag,Screen.width * 0.07f,Screen.height * 0.035f),bullet);
				
				bullet_mag -= 0.03f;
			}
			
			
			// The new-wave banner takes precedence over the checkpoint banner when both flags are
			// set.
			if(is_newwave) {
				GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.12f, Screen.width * 0.15f, Screen.height * 0.08f), newwave_tex);
			}
			else if(is_checkpoint) {
				GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.12f, Screen.width * 0.15f, Screen.height * 0.08f), checkpoint_tex);
			}
		}
		
		// Overlays are drawn last so that they cover whichever screen was drawn above, and only
		// the first flag that is set is drawn.
		if(isRegionCompleted) {
			GUI.DrawTexture( new Rect( Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f ),  regionCompleted);
			return;
		}
		else if(isAllRegionsCompleted) {
			GUI.DrawTexture( new Rect( Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f ), allRegionsCompleted);
			return;
		}
        else if (isRegionFailed)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), regionFailed);
            return;
        }
        else if (AreYouDied)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), youDied);
            return;
        }
    }

    /// <summary>
    /// Clears every result overlay flag. Start calls it, and the Process methods before switching to
    /// the next screen.
    /// </summary>
    public static void UnDraw ()
	{
		isRegionCompleted = false;
		isAllRegionsCompleted = false;
        isRegionFailed = false;
        AreYouDied = false;

        print ("UnDraw Called");
    }

    /// <summary>
    /// Maps 0 to 3 onto the four overlay flags; any other value sets nothing. It never clears the
    /// other flags, so earlier ones stay set until UnDraw.
    /// </summary>
    public static void Draw(int overlay)
	{	
		if (overlay == 0) 
		{
			isRegionCompleted  = true;
		} 
		else if (overlay == 1) 
		{
			isAllRegionsCompleted = true;
		}
        else if (overlay == 2)
        {
            isRegionFailed = true;
        }
        else if (overlay == 3)
        {
            AreYouDied = true;
        }

        print ("Draw Called");
    }

    /// <summary>
    /// Adds the session's coins to the saved total, plus a score bonus of 5 per coin up to 250
    /// coins and 10 per coin above that. coinscoreAdded makes every call after the first do
    /// nothing.
    /// </summary>
    public void UpdateRewardsRegionMode()
	{
        if (!coinscoreAdded)
		{
            coinscoreAdded = true;
            PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + coins);
            
            if(coins <= 250) 
			{
                PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + (coins * 5));
            }
		    else 
			{
                PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + (coins * 10));
            }
        }
    }

    /// <summary>
    /// Sizes the button from its style's normal background texture against a 960x640 reference. For
    /// example, a 192-pixel texture on a 1920-wide screen becomes 384 pixels wide. The style must
    /// have a background texture.
    /// </summary>
    public bool DrawButton(float x, float y, GUISkin skin, int index){
        float width = (skin.customStyles[index].normal.background.width/960f) * Screen.width;
        float height = (skin.customStyles[index].normal.background.height/640f) * Screen.height;

        return GUI.Button(new Rect(Screen.width * x, Screen.height * y, width, height), "", skin.customStyles[index]);
    }

    /// <summary>
    /// Position and size are all fractions of the screen.
    /// </summary>
    public bool DrawButton(float x, float y, float width, float height, GUISkin skin, int index){
        return GUI.Button(new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height), "", skin.customStyles[index]);
    }



    /// <summary>
    /// Same reference scaling as above, multiplied by percentage; 0.8 gives 80 percent of the
    /// reference size.
    /// </summary>
    public bool DrawButton(float x, float y, float percentage, GUISkin skin, int index){
        float width = (skin.customStyles[index].normal.background.width/960f) * Screen.width * percentage;
        float height = (skin.customStyles[index].normal.background.height/640f) * Screen.height * percentage;

        return GUI.Button(new Rect(Screen.width * x, Screen.height * y, width, height), "", skin.customStyles[index]);
    }

    private void DrawBackground(Texture2D texture){
        GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texture);
    }

    /// <summary>
    /// The DrawTexture overloads mirror the DrawButton sizing: the reference-scaled size, the same
    /// scaled by a percentage, or explicit screen fractions.
    /// </summary>
    public void DrawTexture(float x, float y, Texture2D texture){
        float width = (texture.width/960f) * Screen.width;
        float height = (texture.height/640f) * Screen.height;

        GUI.DrawTexture(new Rect(Screen.width * x, Screen.height * y, width, height), texture);
    }

    public void DrawTexture(float x, float y, float percentage, Texture2D texture){
        float width = (texture.width/960f) * Screen.width * percentage;
        float height = (texture.height/640f) * Screen.height * percentage;

        GUI.DrawTexture(new Rect(Screen.width * x, Screen.height * y, width, height), texture);
    }

    public void DrawTexture(float x, float y, float width, float height, Texture2D texture ){
        GUI.DrawTexture(new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height), texture);
    }

    /// <summary>
    /// Style 3 reloads the current scene, style 2 resumes, and style 4 loads scene 1. Each resets
    /// timeScale first, since pausing set it to 0.
    /// </summary>
    public void ShowPauseScreenButtons() {
        if(DrawButton(0.24f, 0.50f, 0.1363542f, 0.24499999f, sniper_skin, 3)) {
            Time.timeScale = 1f;
            Application.LoadLevel(Application.loadedLevel);
        }

        if(DrawButton(0.44f, 0.50f, 0.1363542f, 0.24499999f, sniper_skin, 2)) {
            Time.timeScale = 1f;
            // Radar is turned back on when it is bought: the shop saves 1, then 2 on a later press.
            if(PlayerPrefs.GetInt("radar") != 0) {
                GetComponentInChildren<RadarSystem>().enabled = true;
            }

            is_pause = false;
        }

        if(DrawButton(0.64f, 0.50f, 0.1363542f, 0.24499999f, sniper_skin, 4)) {
            Time.timeScale = 1f;
            Application.LoadLevel(1);
        }
    }

    /// <summary>
    /// Restart and leave buttons; game over does not pause time, so resetting timeScale here covers
    /// a game over reached while it was still 0.
    /// </summary>
    public void ShowGameOverScreenButtons() {
        if(DrawButton(0.35f, 0.5f, 0.1363542f, 0.24499999f, sniper_skin, 3)) {
            Time.timeScale = 1f;
            Application.LoadLevel(Application.loadedLevel);
        }

        if(DrawButton(0.53f, 0.5f, 0.1363542f, 0.24499999f, sniper_skin, 4)) {
            Time.timeScale = 1f;
            Application.LoadLevel(1);
        }
    }

    /// <summary>
    /// Both buttons set the saved location to 1 when it is still 0, then restart or load scene 1.
    /// </summary>
    public void ShowAllRegionsCompletedScreenButtons() {
        if(DrawButton(0.35f, 0.5f, 0.1363542f, 0.24499999f, sniper_skin, 3)) {

            if(PlayerPrefs.GetInt("location") == 0) {
                PlayerPrefs.SetInt("location", 1);
            }

            Time.timeScale = 1f;
            Application.LoadLevel(Application.loadedLevel);
        }
        
        if(DrawButton(0.53f, 0.5f, 0.1363542f, 0.24499999f, sniper_skin, 4)) {
            if(PlayerPrefs.GetInt("location") == 0) {
                PlayerPrefs.SetInt("location", 1);
            }
            Time.timeScale = 1f;
            Application.LoadLevel(1);
        }
    }
}
