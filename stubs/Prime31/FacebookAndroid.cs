// Stand-in for the social plug-in's Facebook class: no network or device here. Login succeeds when
// asked, and each call prints what it was given.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class FacebookAndroid
	{
		static bool sessionValid;

		public static bool isSessionValid ()
		{
			return sessionValid;
		}

		public static void loginWithReadPermissions (string[] permissions)
		{
			MonoBehaviour.print ("Facebook login with " + string.Join (", ", permissions));
			sessionValid = true;
		}

		public static void showFacebookShareDialog (Dictionary<string, object> parameters)
		{
			MonoBehaviour.print ("Facebook share dialog: " + string.Join (", ", parameters.Select (pair => pair.Key + "=" + pair.Value)));
		}
	}
}
