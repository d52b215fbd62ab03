// Stand-in for the social plug-in's Play Games class: no network or device here. Sign-in succeeds when
// asked, and each call prints that it was made.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn ()
		{
			return signedIn;
		}

		public static void authenticate ()
		{
			MonoBehaviour.print ("Play Games sign-in");
			signedIn = true;
		}

		public static void showLeaderboards ()
		{
			MonoBehaviour.print ("Play Games leaderboards shown");
		}
	}
}
