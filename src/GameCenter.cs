using UnityEngine;
using Prime31;

/// <summary>
/// Sits in the menu scene. The menu sets show_leaderboard while sign-in may still be under way, so the
/// leaderboards open here once the player is signed in, and the flag is cleared.
/// </summary>
public class GameCenter : MonoBehaviour
{
	public static bool show_leaderboard;

	void Update ()
	{
		if (show_leaderboard && PlayGameServices.isSignedIn ()) {
			PlayGameServices.showLeaderboards ();
			show_leaderboard = false;
		}
	}
}
