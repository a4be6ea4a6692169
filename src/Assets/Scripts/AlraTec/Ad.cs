/*
 * Logs each native ad callback and raises CrossClicked or DisableAdFinished for subscribers; with
 * none subscribed it only logs.
 */
using System;

namespace AlraTec
{
	public static class Ad
	{
		public static event Action CrossClicked;
		public static event Action<bool> DisableAdFinished;

		public static void OnCrossClicked ()
		{
			AlraTec.amLogger.Log ("Ad. Cross clicked");
			if (CrossClicked != null) {
				CrossClicked ();
			}
		}

		public static void OnFinishDisableAd (bool success)
		{
			AlraTec.amLogger.Log ("Ad. Disable ad finished, success: " + success);
			if (DisableAdFinished != null) {
				DisableAdFinished (success);
			}
		}
	}
}
