// Stand-in for the AdMob plug-in's script: no ad network here. The banner calls only print; an
// interstitial is made ready by LoadInterstitial and used up by ShowInterstitial, which prints that the
// ad shows and, as it closes, opens the screen that the saved "Result" names. It never sets "no_ads".
using UnityEngine;

public class SimpleGoogleAdmobScript
{
	public static readonly SimpleGoogleAdmobScript Instance = new SimpleGoogleAdmobScript ();
	bool interstitialLoaded;

	public void ShowBanner ()
	{
		MonoBehaviour.print ("Ad banner shown");
	}

	public void HideBanner ()
	{
		MonoBehaviour.print ("Ad banner hidden");
	}

	public void LoadInterstitial ()
	{
		interstitialLoaded = true;
	}

	public bool IsInterstitialLoaded ()
	{
		return interstitialLoaded;
	}

	public void ShowInterstitial ()
	{
		MonoBehaviour.print ("Interstitial ad shows");
		interstitialLoaded = false;
		int result = PlayerPrefs.GetInt ("Result");
		if (result == 1) {
			Object.FindObjectOfType<MainMenu> ().StartLoadingFromGuns ();
		} else if (result == 2) {
			Object.FindObjectOfType<GameGUI> ().ShowMap ();
		} else if (result == 3) {
			Object.FindObjectOfType<GameGUI> ().ShowCompletedScreen ();
		} else if (result == 4) {
			Object.FindObjectOfType<GameGUI> ().ShowGameOverScreen ();
		}
	}
}
