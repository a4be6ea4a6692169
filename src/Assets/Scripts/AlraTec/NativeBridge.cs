/*
 * Keeps one platform bridge and forwards its ad queries to it.
 */
using UnityEngine;

namespace AlraTec
{
	public static class NativeBridge
	{
		static INativeBridge bridge;

		//мост к платформе: Android - через Java SDK, иначе - MacBridge
		public static INativeBridge Bridge {
			get {
				// The bridge is made on first access and reused after that, so the platform is
				// checked only once.
				if (bridge == null) {
					if (Application.platform == RuntimePlatform.Android) {
						bridge = new AndroidBridge ();
					} else {
						bridge = new MacBridge ();
					}
				}
				return bridge;
			}
		}

		public static bool IsAdDisabled ()
		{
			return Bridge.IsAdDisabled ();
		}

		public static bool IsInterstitialLoaded ()
		{
			return Bridge.IsInterstitialLoaded ();
		}

		public static void ShowInterstitialOnExit ()
		{
			Bridge.ShowInterstitialOnExit ();
		}
	}
}
