// Stand-in for the social plug-in's Twitter class: no network or device here; the call prints what it was given.
using UnityEngine;

namespace Prime31
{
	public static class TwitterAndroid
	{
		public static void showLoginDialog (bool useExternalBrowser)
		{
			MonoBehaviour.print ("Twitter login dialog (external browser: " + useExternalBrowser + ")");
		}
	}
}
