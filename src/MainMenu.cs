/*
 * Runs the front-end menus as one MonoBehaviour whose OnGUI draws at most one screen per call,
 * picked by a set of is_* flags that the Show* helpers and button handlers switch. Awake seeds
 * default PlayerPrefs keys. All progress lives in PlayerPrefs and is read again on each GUI event:
 * coins, score, owned guns, radar, survival location, chosen mode, wave and gun. The usual path is
 * main menu, mode selection, the wave map for classic mode, weapon selection, then ProcessLoading.
 * ProcessLoading either shows an interstitial ad or switches to a loading screen and loads the
 * game scene two seconds later. Layout uses screen fractions plus a 960x640 reference size for
 * texture-sized widgets.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class MainMenu : MonoBehaviour
{
	public Texture2D button_bg, modeBG, background2, weaponBG, background4, mapBG, mapPopup, exitBG, logo, social_bg, border, score_bg, coins_bg, loading_bg, shop_bg, shop_panel, radarUnlockedBG, radarAlreadyUnlockedBG, loc_popup_bg, gun1, gun2, gun3, gun4, gunName1, gunName2, gunName3, gunName4;
	public GameObject obj1;
	/// <summary>
	/// Left edge of the toast label, as a fraction of screen width. Callers set it before showpopup
	/// so each message looks centred: 0.27 for the longer unlock text, 0.35 for the short one.
	/// </summary>
	private float textX = 0.35f;
	/// <summary>
	/// Play button rectangle as screen fractions. On a 1280x720 screen it sits at x 1036.8, y 561.6
	/// and measures 217.6 by 86.4 pixels.
	/// </summary>
	public float playX = 0.81f;
	public float playY = 0.78f;
	public float playW = 0.17f;
	public float playH = 0.12f;

	/// <summary>
	/// Rate and more buttons on the main menu use the same fraction scheme as the play button.
	/// </summary>
	public float rateX = 0.3f;
	public float rateY = 0.79f;
	public float rateW = 0.12f;
	public float rateH = 0.09f;


	public float moreX = 0.16f;
	public float moreY = 0.79f;
	public float moreW = 0.12f;
	public float moreH = 0.09f;

	public float exitX = 0.02f;
	public float exitY = 0.79f;
	public float exitW = 0.12f;
	public float exitH = 0.09f;

	public GUISkin mySkin;
	/// <summary>
	/// gun_no mirrors the saved "gun_no" key and picks the highlighted gun style and the preview on
	/// the weapon screen.
	/// </summary>
	private int customStyleIndex = 10, sound_enabled, gun_no;
	/// <summary>
	/// OnGUI draws the first true flag in the order main, mode, map, guns, loading, shop, exit,
	/// popup, location popup. The Show* helpers therefore clear all flags before setting one,
	/// though a few handlers flip just two flags directly.
	/// </summary>
	private bool is_main, is_level, is_checkpoint, is_gun, is_exit, is_loading, is_shop, is_popup, is_loc_popup;

	/// <summary>
	/// Toast background; show and text hold the toast state, set by showpopup and cleared by hide
	/// or DisableAllScreens.
	/// </summary>
	public Texture bg;
	private bool show;
	private GUIStyle style, style2;
	private string text;
	public Texture2D mainMenuBG;
	/// <summary>
	/// Positions, as screen fractions, of the classic and survival buttons, the mode label and the
	/// location button on the mode screen.
	/// </summary>
	public float mapButton1x, mapButton1y, mapButton2x, mapButton2y;
	public Texture2D classicText, survivalText;
	public float locationTextX, locationTextY, locationTextWidth, locationTextHeight;
	public float locationX, locationY;
	/// <summary>
	/// Top-left corners, as screen fractions, of the twelve wave buttons on the map; r1 is wave 0
	/// and r12 is wave 11.
	/// </summary>
	public float r1x, r1y, r2x, r2y, r3x, r3y, r4x, r4y, r5x, r5y, r6x, r6y, r7x, r7y, r8x, r8y, r9x, r9y, r10x, r10y, r11x, r11y, r12x, r12y;

	public float r1w = 0.1F;
	public float r1h = 0.1953125F;
	public float r2w = 0.1020833F;
	public float r2h = 0.165625F;
	public float r3w = 0.1052083F;
	public float r3h = 0.1453125F;
	public float r4w = 0.10625F;
	public float r4h = 0.1953125F;
	public float r5w = 0.1041667F;
	public float r5h = 0.165625F;
	public float r6w = 0.1052083F;
	public float r6h = 0.1453125F;
	public float r7w = 0.1041667F;
	public float r7h = 0.1125F;
	public float r8w = 0.1041667F;
	public float r8h = 0.1953125F;
	public float r9w = 0.103125F;
	public float r9h = 0.165625F;
	public float r10w = 0.1177083F;
	public float r10h = 0.1453125F;
	public float r11w = 0.109375F;
	public float r11h = 0.1125F;
	public float r12w = 0.1114583F;
	public float r12h = 0.1125F;
	/// <summary>
	/// Blink state for ChangeColor: the palette, the current entry and the seconds gathered since
	/// the last switch.
	/// </summary>
	private Color[] colors = new Color[] { Color.white, Color.blue };
	private int colorIndex;
	private float time;

	/// <summary>
	/// Top-left corners, as screen fractions, of the four gun buttons on the weapon screen.
	/// </summary>
	public float gun1x, gun1y, gun2x, gun2y, gun3x, gun3y, gun4x, gun4y;

	/// <summary>
	/// Writes a default for each key the menus read, only where the key is missing, so first-launch
	/// GetInt calls see these values and existing progress is kept.
	/// </summary>
	void Awake ()
	{

		if (!PlayerPrefs.HasKey ("check_point")) {
			PlayerPrefs.SetInt ("check_point", 1);
		}
		if (!PlayerPrefs.HasKey ("check_point_no")) {
			PlayerPrefs.SetInt ("check_point_no", 1);
		}
		if (!PlayerPrefs.HasKey ("location")) {
			PlayerPrefs.SetInt ("location", 0);
		}

		if (!PlayerPrefs.HasKey ("coins")) {
			PlayerPrefs.SetInt ("coins", 0);
		}
		if (!PlayerPrefs.HasKey ("score")) {
			PlayerPrefs.SetInt ("score", 0);
		}
		if (!PlayerPrefs.HasKey ("gun2")) {
			PlayerPrefs.SetInt ("gun2", 0);
		}
		if (!PlayerPrefs.HasKey ("gun3")) {
			PlayerPrefs.SetInt ("gun3", 0);
		}
		if (!PlayerPrefs.HasKey ("gun4")) {
			PlayerPrefs.SetInt ("gun4", 0);
		}
		if (!PlayerPrefs.HasKey ("gun_no")) {
			PlayerPrefs.SetInt ("gun_no", 1);
		}
		if (!PlayerPrefs.HasKey ("scene_no")) {
			PlayerPrefs.SetInt ("scene_no", 1);
		}
		if (!PlayerPrefs.HasKey ("no_ads")) {
			PlayerPrefs.SetInt ("no_ads", 0);
		}
		if (!PlayerPrefs.HasKey ("radar")) {
			PlayerPrefs.SetInt ("radar", 0);
		}
		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 1);
		}



		// Applies the saved sound choice to this object's AudioSource and to the global listener.
		// A value of 0 mutes both; any other value plays at full volume.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			GetComponent<AudioSource> ().volume = 0;
			AudioListener.volume = 0;
		} else {
			GetComponent<AudioSource> ().volume = 1;
			AudioListener.volume = 1;
		}


	}
	void Start ()
	{


		// Ads run only while "no_ads" is 0. Loading the interstitial here gives ProcessLoading a
		// chance to find it ready later.
		if (PlayerPrefs.GetInt ("no_ads") == 0) {
			SimpleGoogleAdmobScript.Instance.ShowBanner ();
			SimpleGoogleAdmobScript.Instance.LoadInterstitial ();
		}
		// Starts on the main menu with every other screen off and the first gun selected.
		is_main = true;
		is_level = false;
		is_checkpoint = false;
		is_gun = false;
		is_exit = false;
		is_loading = false;
		is_shop = false;
		is_popup = false;
		is_loc_popup = false;
		gun_no = 1;


		// Awake has already seeded "sound", so the first branch is the one normally taken.
		if (PlayerPrefs.HasKey ("sound")) {
			sound_enabled = PlayerPrefs.GetInt ("sound");
		} else {
			sound_enabled = 1;
			PlayerPrefs.SetInt ("sound", sound_enabled);
		}

		Socialmedia.show_splash = false;


		// Toast text scales with screen width. At 1280 px wide it is (int)35.84 = 35; style2 at
		// that width gets (int)19.2 = 19.
		style = new GUIStyle ();
		style.fontSize = (int)(Screen.width * 0.028f);
		style.normal.textColor = Color.white;
		style.wordWrap = true;
		show = false;

		style2 = new GUIStyle ();
		style2.fontSize = (int)(Screen.width * 0.015f);
		style2.normal.textColor = Color.white;
		style2.wordWrap = true;

		// Reads custom style 27 (10 + 17); the skin needs at least 28 custom styles or this
		// indexing throws.
		print ("Width : " + mySkin.customStyles [customStyleIndex + 17].fixedWidth);

	}

	void hide ()
	{
		show = false;

	}

	/// <summary>
	/// Hides the toast through Invoke by method name after time seconds. Each call schedules its
	/// own hide, so an earlier pending hide can clear a newer message before its own time is up.
	/// </summary>
	public void showpopup (string text, float time)
	{
		this.text = text;
		show = true;
		Invoke ("hide", time);
	}

	/// <summary>
	/// Runs for every GUI event, so each screen method both draws and handles clicks. A tap changes
	/// the flags during the event that reports it, and the next call draws the new screen.
	/// </summary>
	void OnGUI ()
	{

		print ("Scene Number : " + PlayerPrefs.GetInt ("scene_no"));

		// Resizes custom style 0, used for the score and coin labels, to 2% of screen width on
		// every event so it follows resolution changes.
		GUI.skin = mySkin;
		mySkin.customStyles [0].fontSize = (int)(Screen.width * 0.02);
		mySkin.customStyles [0].normal.textColor = Color.white;

		if (is_main) {
			menu ();
		} else if (is_level) {
			mode ();
		} else if (is_checkpoint) {
			map ();
		} else if (is_gun) {
			guns ();
		} else if (is_loading) {
			loading ();
		} else if (is_shop) {
			shop ();
		} else if (is_exit) {
			exit ();
		} else if (is_popup) {
			popup ();
		} else if (is_loc_popup) {
			locationpopup ();
		}

		// The toast is drawn after the screen so it sits on top. Its label x comes from textX,
		// which each caller sets to roughly center its own message.
		if (show) {
			GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.05f, Screen.width * 0.5f, Screen.height * 0.12f), bg);
			GUI.Label (new Rect (Screen.width * textX, Screen.height * 0.0865f, Screen.width * 0.5f, Screen.height * 0.12f), text, style);
		}

	}
	/// <summary>
	/// Main screen: play, two store links, a sound toggle, three social buttons and the shop.
	/// </summary>
	void menu ()
	{


		DrawBackground (mainMenuBG);
		ShowScore ();
		ShowCoins ();

		if (GUI.Button (new Rect (Screen.width * playX, Screen.height * playY, Screen.width * playW, Screen.height * playH), string.Empty, mySkin.customStyles [1])) {
			// Play always starts from classic mode; the mode screen can switch it to survival.
			PlayerPrefs.SetInt ("scene_no", 1);
			ShowModeSelection ();
		}




		if (GUI.Button (new Rect (Screen.width * rateX, Screen.height * rateY, Screen.width * rateW, Screen.height * rateH), string.Empty, mySkin.customStyles [2])) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.telrarix.zombie.frontier.commando");
		}



		if (GUI.Button (new Rect (Screen.width * moreX, Screen.height * moreY, Screen.width * moreW, Screen.height * moreH), string.Empty, mySkin.customStyles [3])) {
			Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
		}

		// Only one toggle is drawn at a time. It writes the opposite value and applies it at once
		// to both volumes, as Awake does at launch.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			// Screen width sets both sides so the toggle stays square, for example 57.6 px at 1280
			// px wide.
			if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.045f, Screen.width * 0.045f), string.Empty, mySkin.customStyles [5])) {
				PlayerPrefs.SetInt ("sound", 0);
				GetComponent<AudioSource> ().volume = 0;
				AudioListener.volume = 0;
			}
		} else {
			if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.045f, Screen.width * 0.045f), string.Empty, mySkin.customStyles [6])) {
				PlayerPrefs.SetInt ("sound", 1);
				GetComponent<AudioSource> ().volume = 1;
				AudioListener.volume = 1;
			}
		}
		// With a valid session this opens a share dialog. Otherwise it only requests login with
		// read permissions, so sharing takes a second tap once login succeeds.
		if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.01f, Screen.width * 0.0958333f * 0.6f, Screen.height * 0.1453125f * 0.6f), string.Empty, mySkin.customStyles [7])) {

			if (Prime31.FacebookAndroid.isSessionValid ()) {

				var dict = new Dictionary<string,object> ();
				dict.Add ("contentURL", "https://play.google.com/store/apps/details?id=com.telrarix.zombie.frontier.commando");
				dict.Add ("title", "Dare to beat my scores in Zombie Frontier Commando....");
				dict.Add ("imageURL", "http://images.example/wp-content/uploads/2016/09/512-150x150.png");
				dict.Add ("description", "Play the Zombie Frontier Commando game & beat my scores....");
				Prime31.FacebookAndroid.showFacebookShareDialog (dict);
			} else {
				string[] facebookPermissions = new string[] {
		            "email",
		            "user_birthday",
		            "user_friends"
		        };

				Prime31.FacebookAndroid.loginWithReadPermissions (facebookPermissions);

			}
		}
		if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.01f, Screen.width * 0.0958333f * 0.6f, Screen.height * 0.1453125f * 0.6f), string.Empty, mySkin.customStyles [8])) {
			TwitterAndroid.showLoginDialog (false);
		}
		if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.01f, Screen.width * 0.0958333f * 0.6f, Screen.height * 0.1453125f * 0.6f), string.Empty, mySkin.customStyles [9])) {

			// Both branches set GameCenter.show_leaderboard; when not signed in, authentication is
			// started first in the same tap.
			if (PlayGameServices.isSignedIn ()) {
				GameCenter.show_leaderboard = true;
		
		
			} else {
				PlayGameServices.authenticate ();
		
				GameCenter.show_leaderboard = true;
			}


		}
		// Opens the shop by flipping only is_shop and is_main, so a visible toast stays on screen.
		if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.04f + Screen.width * 0.08f, Screen.width * 0.08f, Screen.width * 0.08f), string.Empty, mySkin.customStyles [17])) {
			is_shop = true;
			is_main = false;
		}
	}
	/// <summary>
	/// Two buttons store scene_no 1 or 2, and the label and location button follow the stored value
	/// on the same pass.
	/// </summary>
	void mode ()
	{
		DrawBackground (modeBG);
		ShowScore ();
		ShowCoins ();

		if (DrawButton (mapButton1x, mapButton1y, mySkin, 49)) {
			PlayerPrefs.SetInt ("scene_no", 1);
		}
		if (DrawButton (mapButton2x, mapButton2y, mySkin, 50)) {
			PlayerPrefs.SetInt ("scene_no", 2);
		}
		int scene_no = PlayerPrefs.GetInt ("scene_no");
		int location = PlayerPrefs.GetInt ("location");

		DrawTexture (locationTextX, locationTextY, scene_no == 1 ? classicText : survivalText);

		// Location button style: classic uses 10, survival uses 18 while "location" is 0 and 11
		// once it is bought. For example, scene_no 2 with location 0 picks 18, and a tap opens the
		// purchase popup instead of weapons.
		if (DrawButton (locationX, locationY, mySkin, scene_no == 1 ? 10 : (location == 0 ? 18 : 11) )) {
			if (scene_no == 1) {
				is_checkpoint = true;
				is_level = false;
			} else if (scene_no == 2) {
				if (location == 0) {
					is_loc_popup = true;
					is_level = false;
				} else {
					// Survival has no wave map, so an owned location leads straight to weapon
					// selection.
					ShowWeaponSelection ();
				}
			}
		}

		// Back also resets scene_no to 1, so the mode screen starts at classic next time.
		if (DrawButton (0.01f, 0.01f, mySkin, 12)) {
			is_main = true;
			is_level = false;
			PlayerPrefs.SetInt ("scene_no", 1);
		}
	}
	/// <summary>
	/// The "check_point" value, 1 to 4, decides how many of the four slots use their own style and
	/// open weapon selection with that "check_point_no". Slots beyond the value draw style 16 and
	/// have no action, and slot 4 keeps style 16 even when active. Values outside 1 to 4 draw only
	/// the background, the counters and the back button.
	/// </summary>
	void checkpoint ()
	{

		// Draws its own score and coin boxes at fixed fractions rather than through ShowScore and
		// ShowCoins.
		GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), background2);
		GUI.DrawTexture (new Rect (Screen.width * 0.82f, Screen.height * 0.01f, Screen.width * 0.18f, Screen.height * 0.08f), score_bg);
		GUI.Label (new Rect (Screen.width * 0.88f, Screen.height * 0.018f, Screen.width * 0.18f, Screen.height * 0.08f), "" + PlayerPrefs.GetInt ("score"), mySkin.customStyles [0]);
		GUI.DrawTexture (new Rect (Screen.width * 0.82f, Screen.height * 0.1f, Screen.width * 0.18f, Screen.height * 0.08f), coins_bg);
		GUI.Label (new Rect (Screen.width * 0.88f, Screen.height * 0.108f, Screen.width * 0.18f, Screen.height * 0.08f), "" + PlayerPrefs.GetInt ("coins"), mySkin.customStyles [0]);

		if (PlayerPrefs.GetInt ("check_point") == 1) {
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [13])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
			if (GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.58f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
		} else if (PlayerPrefs.GetInt ("check_point") == 2) {
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [13])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [14])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.58f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
		} else if (PlayerPrefs.GetInt ("check_point") == 3) {
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [13])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [14])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [15])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 3);
			}
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.58f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

			}
		} else if (PlayerPrefs.GetInt ("check_point") == 4) {
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [13])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.41f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [14])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.38f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [15])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 3);
			}
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.58f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {
				is_checkpoint = false;
				is_gun = true;
				PlayerPrefs.SetInt ("check_point_no", 4);
			}
		}

		if (GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.785f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, mySkin.customStyles [12])) {
			is_checkpoint = false;
			is_level = true;
		}

	}
	/// <summary>
	/// Alternates between the colors every 0.5 s of frame time. OnGUI runs for every event of a
	/// frame, so it advances on the repaint alone.
	/// </summary>
	Color ChangeColor ()
	{
		if (Event.current.type == EventType.Repaint) {
			time += Time.deltaTime;
		}
		// Checked on every event but can pass only after repaints push time past 0.5. With two
		// colors the index runs 0, 1, 0, and time restarts at zero rather than carrying the
		// excess.
		if (time > 0.5F) {
			colorIndex++;
			if (colorIndex > colors.Length - 1) { 
				colorIndex = 0;
			}
			time = 0.0F;
		}
		return colors [colorIndex];
	}
	/// <summary>
	/// Wave map for classic mode. "UnlockedWaveIndex" (0 when unset) is the highest unlocked wave.
	/// Wave 0 is always drawn, wave n only when the index is at least n, and the button equal to
	/// the index blinks. Index 3, for example, draws styles 37 to 40 with 40 blinking; values above
	/// 11 draw all twelve with none blinking.
	/// </summary>
	void map ()
	{
		
		DrawBackground (mapBG);
		ShowScore ();
		ShowCoins ();

		if (DrawButton (0.42f, 0.785f, mySkin, 12)) {
			is_checkpoint = false;
			is_level = true;
		}
		// GUI.color tints everything drawn after it, so it returns to white before each button to
		// keep the blink on one button only.
		GUI.color = Color.white;
		int unlockIndex = PlayerPrefs.GetInt ("UnlockedWaveIndex");
		if (unlockIndex == 0) {
			GUI.color = ChangeColor ();
		} 
		if (DrawButton (r1x, r1y, 0.8f, mySkin, 37)) {
			// The tapped wave's index goes to "WaveIndex" before the screen changes; every wave
			// button follows this pattern with its own index.
			PlayerPrefs.SetInt ("WaveIndex", 0);
			ShowWeaponSelection ();
		}
		GUI.color = Color.white;
		if (unlockIndex >= 1) {
			if (unlockIndex == 1) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r2x, r2y, 0.8f, mySkin, 38)) {
				PlayerPrefs.SetInt ("WaveIndex", 1);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 2) {
			if (unlockIndex == 2) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r3x, r3y, 0.8f, mySkin, 39)) {
				PlayerPrefs.SetInt ("WaveIndex", 2);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 3) {
			if (unlockIndex == 3) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r4x, r4y, 0.8f, mySkin, 40)) {
				PlayerPrefs.SetInt ("WaveIndex", 3);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 4) {
			if (unlockIndex == 4) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r5x, r5y, 0.8f, mySkin, 41)) {
				PlayerPrefs.SetInt ("WaveIndex", 4);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 5) {
			if (unlockIndex == 5) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r6x, r6y, 0.8f, mySkin, 42)) {
				PlayerPrefs.SetInt ("WaveIndex", 5);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 6) {
			if (unlockIndex == 6) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r7x, r7y, 0.8f, mySkin, 43)) {
				PlayerPrefs.SetInt ("WaveIndex", 6);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 7) {
			if (unlockIndex == 7) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r8x, r8y, 0.8f, mySkin, 44)) {
				PlayerPrefs.SetInt ("WaveIndex", 7);
				ShowWeaponSelection ();

			}
		}
		GUI.color = Color.white;

		if (unlockIndex >= 8) {
			if (unlockIndex == 8) {
				GUI.color = ChangeColor ();
			} 
			// Wave 8 is drawn at 70% of its texture size, the others at 80%.
			if (DrawButton (r9x, r9y, 0.7f, mySkin, 45)) {
				PlayerPrefs.SetInt ("WaveIndex", 8);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 9) {
			if (unlockIndex == 9) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r10x, r10y, 0.8f, mySkin, 46)) {
				PlayerPrefs.SetInt ("WaveIndex", 9);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 10) {
			if (unlockIndex == 10) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r11x, r11y, 0.8f, mySkin, 47)) {
				PlayerPrefs.SetInt ("WaveIndex", 10);
				ShowWeaponSelection ();
			}
		}
		GUI.color = Color.white;
		if (unlockIndex >= 11) {
			if (unlockIndex == 11) {
				GUI.color = ChangeColor ();
			} 
			if (DrawButton (r12x, r12y, 0.8f, mySkin, 48)) {
				PlayerPrefs.SetInt ("WaveIndex", 11);
				ShowWeaponSelection ();
			}
		}


	}
	/// <summary>
	/// Gun 1 is always owned; guns 2 to 4 show a locked style until their PlayerPrefs flag is 1,
	/// and tapping a locked gun buys it. Selecting writes both the saved and the local gun_no,
	/// which picks the highlighted style (52 to 55 instead of 19 to 22) and the preview.
	/// </summary>
	void guns ()
	{
		DrawBackground (weaponBG);
		ShowScore ();
		ShowCoins ();



		if (DrawButton (gun1x, gun1y, 0.2276042f, 0.1114062f, mySkin, gun_no == 1 ? 52 : 19)) {
			PlayerPrefs.SetInt ("gun_no", 1);
			gun_no = 1;
		}

		if (PlayerPrefs.GetInt ("gun2") == 1) {
			if (DrawButton (gun2x, gun2y, 0.2276042f, 0.1114062f, mySkin, gun_no == 2 ? 53 : 20)) {
				PlayerPrefs.SetInt ("gun_no", 2);
				gun_no = 2;
			}
		} else {
			// Buying checks and deducts coins in PlayerPrefs directly. With 650 coins, gun 2 (500)
			// succeeds, leaves 150 and is selected; gun 3 (800) shows the not-enough toast and
			// changes nothing.
			if (DrawButton (gun2x, gun2y, 0.2276042f, 0.1114062f, mySkin, 23)) {
				if (PlayerPrefs.GetInt ("coins") >= 500) {
					PlayerPrefs.SetInt ("gun2", 1);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 500));

					textX = 0.27f;
					showpopup ("GUN SUCCESSFULLY UNLOCKED !", 2);

					PlayerPrefs.SetInt ("gun_no", 2);
					gun_no = 2;
				} else {
					textX = 0.35f;
					showpopup ("NOT ENOUGH COINS !", 2);
				}

			}
		}
		if (PlayerPrefs.GetInt ("gun3") == 1) {
			if (DrawButton (gun3x, gun3y, 0.2276042f, 0.1114062f, mySkin, gun_no == 3 ? 54 : 21)) {
				PlayerPrefs.SetInt ("gun_no", 3);
				gun_no = 3;
			}
		} else {
			if (DrawButton (gun3x, gun3y, 0.2276042f, 0.1114062f, mySkin, 24)) {
				// Gun 3 costs 800 and follows the same buy-then-select steps as gun 2.
				if (PlayerPrefs.GetInt ("coins") >= 800) {
					PlayerPrefs.SetInt ("gun3", 1);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 800));

					textX = 0.27f;
					showpopup ("GUN SUCCESSFULLY UNLOCKED !", 2);

					PlayerPrefs.SetInt ("gun_no", 3);
					gun_no = 3;
				} else {
					textX = 0.35f;
					showpopup ("NOT ENOUGH COINS !", 2);
				}

			}
		}
		if (PlayerPrefs.GetInt ("gun4") == 1) {
			if (DrawButton (gun4x, gun4y, 0.2276042f, 0.1114062f, mySkin, gun_no == 4 ? 55 : 22)) {
				PlayerPrefs.SetInt ("gun_no", 4);
				gun_no = 4;
			}
		} else {
			if (DrawButton (gun4x, gun4y, 0.2276042f, 0.1114062f, mySkin, 25)) {
				// Gun 4 costs 1200, again bought and selected in one tap.
				if (PlayerPrefs.GetInt ("coins") >= 1200) {
					PlayerPrefs.SetInt ("gun4", 1);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 1200));

					textX = 0.27f;
					showpopup ("GUN SUCCESSFULLY UNLOCKED !", 2);

					PlayerPrefs.SetInt ("gun_no", 4);
					gun_no = 4;
				} else {
					textX = 0.35f;
					showpopup ("NOT ENOUGH COINS !", 2);
				}

			}
		}
		// Shows the selected gun and its name image, whose position and scale differ per gun; a
		// gun_no outside 1 to 4 draws no preview.
		if (gun_no == 1) {
			DrawTexture (0.3f, 0.2f, gun1);
			DrawTexture (0.42f, 0.65f, gunName1);

		} else if (gun_no == 2) {
			DrawTexture (0.3f, 0.2f, gun2);
			DrawTexture (0.44f, 0.65f, 0.8f, gunName2);
		} else if (gun_no == 3) {
			DrawTexture (0.3f, 0.2f, gun3);
			DrawTexture (0.42f, 0.65f, 1.1f, gunName3);
		} else if (gun_no == 4) {
			DrawTexture (0.3f, 0.2f, gun4);
			DrawTexture (0.44f, 0.65f, 0.8f, gunName4);
		}


		// Backing out returns to the wave map in classic and to mode selection in survival. It resets
		// only the local gun_no to 1, while the saved "gun_no" keeps its last value until
		// ShowWeaponSelection runs again.
		if (DrawButton (0.01f, 0.01f, mySkin, 12)) {
			is_gun = false;
			is_checkpoint = PlayerPrefs.GetInt ("scene_no") == 1;
			is_level = !is_checkpoint;
			gun_no = 1;
		}

		// Play (style 51) hands off to ProcessLoading with scene_no, wave and gun already stored.
		if (DrawButton (0.765f, 0.76f, mySkin, 51)) {
			ProcessLoading ();
		}
	}

	/// <summary>
	/// One radar item costing 500 coins, where "radar" 0 means not owned. Buying sets it to 1 and
	/// opens the popup; tapping again when owned sets it to 2, so the popup shows the
	/// already-unlocked image.
	/// </summary>
	void shop ()
	{
		
		DrawBackground (shop_bg);
		DrawTexture (0.2f, 0.22f, 0.6f, 0.6f, shop_panel);
		ShowScore ();
		ShowCoins ();
		// Height comes from screen width like the width, so the button keeps its 11:15 shape on
		// any aspect ratio.
		if (GUI.Button (new Rect (Screen.width * 0.435f, Screen.height * 0.4f, Screen.width * 0.11f, Screen.width * 0.15f), string.Empty, mySkin.customStyles [33])) {
			if (PlayerPrefs.GetInt ("radar") == 0) {
				if (PlayerPrefs.GetInt ("coins") >= 500) {
					PlayerPrefs.SetInt ("radar", 1);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 500));
					// Only two flags change here, so the toast state carries into the popup; the
					// owned branch uses DisableAllScreens instead.
					is_shop = false;
					is_popup = true;
				} else {
					textX = 0.35f;
					showpopup ("NOT ENOUGH COINS !", 2);
				}
			} else {
				PlayerPrefs.SetInt ("radar", 2);
				DisableAllScreens ();
				is_popup = true;
			}


		}
		if (DrawButton (0.42f, 0.71f, mySkin, 12)) {
			ShowMainMenu ();
		}
	}

	/// <summary>
	/// Radar value 1 shows radarUnlockedBG and any other value the already-unlocked image; the
	/// button returns to the main menu.
	/// </summary>
	void popup ()
	{
		int radar = PlayerPrefs.GetInt ("radar");
		DrawBackground (modeBG);
		DrawTexture (0.25f, 0.35f, radar == 1 ? radarUnlockedBG : radarAlreadyUnlockedBG);
		ShowScore ();
		ShowCoins ();
		if (DrawButton (0.44f, 0.6f, mySkin, 34)) {
			ShowMainMenu ();
		}
	}

	/// <summary>
	/// Survival purchase prompt reached from the mode screen. It costs 1000 coins; on success it
	/// sets "location" to 1 and returns to the mode screen with a toast, where the location button
	/// switches to style 11.
	/// </summary>
	void locationpopup ()
	{
		DrawBackground (modeBG);
		// Reuses custom style 18's background, the locked location image, as a panel texture.
		DrawTexture (0.25f, 0.25f, mySkin.customStyles [18].normal.background);
		DrawTexture (0.23f, 0.5f, mapPopup);
		DrawTexture (locationTextX, locationTextY, survivalText);
		ShowScore ();
		ShowCoins ();
		if (DrawButton (0.26f, 0.57f, 0.2f, 0.06f, mySkin, 35)) {
			if (PlayerPrefs.GetInt ("coins") >= 1000) {
				PlayerPrefs.SetInt ("location", 1);
				PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") - 1000));
				is_loc_popup = false;
				is_level = true;
				textX = 0.31f;
				showpopup ("SURVIVAL MODE UNLOCKED !", 2);
			} else {
				textX = 0.35f;
				showpopup ("NOT ENOUGH COINS !", 2);
			}
		}
		// Cancel returns to the mode screen through ShowModeSelection, which also clears any
		// toast.
		if (DrawButton (0.53f, 0.57f, 0.2f, 0.06f, mySkin, 36)) {
			ShowModeSelection ();
		}
	}

	/// <summary>
	/// Shown for the two seconds between StartLoadingFromGuns and StartLoading.
	/// </summary>
	void loading ()
	{
		DrawBackground (loading_bg);
	}

	/// <summary>
	/// Exit confirmation reached with Escape from the main menu; style 26 quits the application and
	/// style 27 returns.
	/// </summary>
	void exit ()
	{
		DrawBackground (exitBG);
		if (GUI.Button (new Rect (Screen.width * 0.33f, Screen.height * 0.5f, Screen.width * 0.1947917f * 0.6f, Screen.height * 0.3484375f * 0.6f), string.Empty, mySkin.customStyles [26])) {
			Application.Quit ();
		}

		if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.5f, Screen.width * 0.1947917f * 0.6f, Screen.height * 0.3484375f * 0.6f), string.Empty, mySkin.customStyles [27])) {
			ShowMainMenu ();
		}
	}

	// Update is called once per frame
	void Update ()
	{

		// Escape moves one step back: main to the exit prompt, shop or mode to main, map to mode,
		// and weapons to mode with gun_no cleared. On the exit, loading, radar popup and location
		// popup screens it does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
		
			if (is_main) {
				is_main = false;
				is_exit = true;
			} else if (is_shop) {
				is_main = true;
				is_shop = false;
			} else if (is_level) {
				is_level = false;
				is_main = true;
			} else if (is_checkpoint) {
				is_checkpoint = false;
				is_level = true;
			} else if (is_gun) {
				is_gun = false;
				is_level = true;
				gun_no = 1;
			}
		}
	}

	/// <summary>
	/// With ads enabled and an interstitial ready, it stores "Result" as 1, saves PlayerPrefs and
	/// shows the ad, without switching screens or loading a scene here. Otherwise it goes straight
	/// to StartLoadingFromGuns, which is public and can also be called from elsewhere.
	/// </summary>
	public void ProcessLoading ()
	{
		if (PlayerPrefs.GetInt ("no_ads") != 1) {
			if (SimpleGoogleAdmobScript.Instance.IsInterstitialLoaded()) {
				PlayerPrefs.SetInt ("Result", 1);
				// Save writes the flag to storage before the ad takes over.
				PlayerPrefs.Save ();
				SimpleGoogleAdmobScript.Instance.ShowInterstitial ();
			} else {
				StartLoadingFromGuns ();
			}
		} else {
			StartLoadingFromGuns ();
		}
	}

	/// <summary>
	/// Hides every screen and the toast, shows the loading image and schedules StartLoading by name
	/// in two seconds.
	/// </summary>
	public void StartLoadingFromGuns ()
	{
		DisableAllScreens ();
		is_loading = true;
		Invoke ("StartLoading", 2);
	}

	void StartLoading ()
	{
		// scene_no 1 loads build index 2; any other value loads build index 3.
		if (PlayerPrefs.GetInt ("scene_no") == 1) {
			Application.LoadLevel (2);
		} else {
			Application.LoadLevel (3);
		}
	}

	/// <summary>
	/// Sizes the button from its style's background texture against a 960x640 reference. A 192x128
	/// texture on a 1280x720 screen becomes 256x144 px. The style needs a normal background or the
	/// width lookup throws.
	/// </summary>
	public bool DrawButton (float x, float y, GUISkin skin, int index)
	{
		float width = (skin.customStyles [index].normal.background.width / 960f) * Screen.width;
		float height = (skin.customStyles [index].normal.background.height / 640f) * Screen.height;
		return GUI.Button (new Rect (Screen.width * x, Screen.height * y, width, height), string.Empty, skin.customStyles [index]);

	}
	/// <summary>
	/// Same sizing, then scaled by percentage: 0.8 turns 256x144 into 204.8x115.2.
	/// </summary>
	public bool DrawButton (float x, float y, float percentage, GUISkin skin, int index)
	{
		float width = (skin.customStyles [index].normal.background.width / 960f) * Screen.width;
		float height = (skin.customStyles [index].normal.background.height / 640f) * Screen.height;
		return GUI.Button (new Rect (Screen.width * x, Screen.height * y, width * percentage, height * percentage), string.Empty, skin.customStyles [index]);

	}
	/// <summary>
	/// Width and height are screen fractions, independent of the texture.
	/// </summary>
	public bool DrawButton (float x, float y, float width, float height, GUISkin skin, int index)
	{
		return GUI.Button (new Rect (Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height), string.Empty, skin.customStyles [index]);

	}

	/// <summary>
	/// Stretches the texture over the whole screen whatever its aspect ratio.
	/// </summary>
	void DrawBackground (Texture2D texture)
	{
		GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texture);

	}
	/// <summary>
	/// Texture-sized drawing on the same 960x640 reference as DrawButton: a 480x320 texture covers
	/// half the width and half the height on any screen.
	/// </summary>
	public void DrawTexture (float x, float y, Texture2D texture)
	{
		float width = (texture.width / 960f) * Screen.width;
		float height = (texture.height / 640f) * Screen.height;
		GUI.DrawTexture (new Rect (Screen.width * x, Screen.height * y, width, height), texture);
	}

	/// <summary>
	/// The scale applies after the reference sizing; 1.1 on that 480x320 texture covers 0.55 of
	/// each dimension.
	/// </summary>
	public void DrawTexture (float x, float y, float percentage, Texture2D texture)
	{
		float width = (texture.width / 960f) * Screen.width * percentage;
		float height = (texture.height / 640f) * Screen.height * percentage;
		GUI.DrawTexture (new Rect (Screen.width * x, Screen.height * y, width, height), texture);
	}

	/// <summary>
	/// Width and height are screen fractions, ignoring the texture's own size.
	/// </summary>
	public void DrawTexture (float x, float y, float width, float height, Texture2D texture)
	{
		GUI.DrawTexture (new Rect (Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height), texture);
	}

	/// <summary>
	/// Counter boxes at the top right are sized from score_bg and coins_bg; the numbers come from
	/// PlayerPrefs on every event, so purchases show at once.
	/// </summary>
	void ShowScore ()
	{
		DrawTexture (0.665f, 0.02f, score_bg);
		GUI.Label (new Rect (Screen.width * 0.718f, Screen.height * 0.019f, Screen.width * 0.18f, Screen.height * 0.08f), "" + PlayerPrefs.GetInt ("score"), mySkin.customStyles [0]);
	}

	void ShowCoins ()
	{
		DrawTexture (0.81f, 0.02f, coins_bg);
		GUI.Label (new Rect (Screen.width * 0.855f, Screen.height * 0.019f, Screen.width * 0.18f, Screen.height * 0.08f), "" + PlayerPrefs.GetInt ("coins"), mySkin.customStyles [0]);
	}

	/// <summary>
	/// Clears every screen flag and the toast. A pending hide from showpopup still fires later but
	/// only sets show to false again.
	/// </summary>
	void DisableAllScreens ()
	{
		is_main = false;
		is_level = false;
		is_checkpoint = false;
		is_gun = false;
		is_exit = false;
		is_loading = false;
		is_shop = false;
		is_popup = false;
		is_loc_popup = false;
		show = false;
	}

	/// <summary>
	/// Each Show* helper is DisableAllScreens followed by one flag, leaving exactly one screen
	/// active.
	/// </summary>
	void ShowMainMenu ()
	{
		DisableAllScreens ();
		is_main = true;
	}

	void ShowExit ()
	{
		DisableAllScreens ();
		is_exit = true;
	}

	void ShowShop ()
	{
		DisableAllScreens ();
		is_shop = true;
	}

	void ShowPopup ()
	{
		DisableAllScreens ();
		is_popup = true;
	}

	void ShowModeSelection ()
	{
		DisableAllScreens ();
		is_level = true;
	}

	void ShowMapSelection ()
	{
		DisableAllScreens ();
		is_checkpoint = true;
	}

	/// <summary>
	/// Public entry to weapon selection; it also resets the saved and local gun to 1, so each visit
	/// starts on the first gun.
	/// </summary>
	public void ShowWeaponSelection ()
	{
		DisableAllScreens ();
		is_gun = true;
		PlayerPrefs.SetInt ("gun_no", 1);
		gun_no = 1;
	}

	void ShowLoading ()
	{
		DisableAllScreens ();
		is_loading = true;
	}


}
