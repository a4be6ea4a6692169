/*
 * Implements INativeBridge with no native backend: no method makes a native call. Each method
 * appends a trace line to AlraTec.DebugConsole and, when DebugMode is set, logs through
 * AlraTec.amLogger; a few methods skip the trace. Queries return fixed defaults, false for every
 * bool and 0 for banner sizes, so callers see ads as never loaded and never disabled.
 * AdDisabledMessageHandler and CrossClickedHandler keep the Android logic and still reach Ad, so
 * they behave the same whenever something invokes them.
 */
using UnityEngine;

namespace AlraTec
{
	public class MacBridge : INativeBridge
	{
		const string AD_DISABLED_MESSAGE_HANDLER = "AdDisabledMessageHandler";
		const string ON_CROSS_CLICKED = "onCrossClicked";

		/// <summary>
		/// Static and separate from AndroidBridge.adDisabledMessage; holds the last message passed
		/// to AdDisabledMessageHandler here.
		/// </summary>
		public static string adDisabledMessage = string.Empty;

		public bool DebugMode {
			get;
			set;
		}

		public MacBridge ()
		{
		}

		public void SetUserInfo (string userInfo)
		{
			AlraTec.DebugConsole += "SetUserInfo" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. SetUserInfo. userInfo: " + userInfo);
			}

		}

		public void NewSceneEvent ()
		{
			AlraTec.DebugConsole += "NewSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. NewSceneEvent");
			}
		}

		public void PauseSceneEvent ()
		{
			AlraTec.DebugConsole += "PauseSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. PauseSceneEvent");
			}
		}

		public void ResumeSceneEvent ()
		{
			AlraTec.DebugConsole += "ResumeSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ResumeSceneEvent");
			}
		}

		public void ApplicationInactiveEvent ()
		{
			AlraTec.DebugConsole += "ApplicationInactiveEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ApplicationInactiveEvent");
			}
		}

		/// <summary>
		/// Unlike the Android version, this also writes the orientation into the trace.
		/// </summary>
		public void OrientationChangeEvent ()
		{
			string newOrientation = Screen.orientation.ToString();

			AlraTec.DebugConsole += "OrientationChangeEvent"
				+ System.Environment.NewLine
				+ "  orientation: "
				+ newOrientation
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. OrientationChangeEvent. orientation: " + newOrientation);
			}
		}

		public void AddAdListener (string gameObjectName, string bannerType)
		{
			AlraTec.DebugConsole += "AddAdListener"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine
				+ "  bannerType: "
				+ bannerType
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. AddAdListener. gameObjectName: " + gameObjectName + "; bannerType: " + bannerType);
			}

		}

		public void RemoveAdListener (string gameObjectName, string bannerType)
		{
			AlraTec.DebugConsole += "RemoveAdListener"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine
				+ "  bannerType: "
				+ bannerType
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. RemoveAdListener. gameObjectName: " + gameObjectName + "; bannerType: " + bannerType);
			}
		}

		/// <summary>
		/// Only logs under DebugMode and adds no trace line, unlike the Android EnableCross.
		/// </summary>
		public void EnableCross (string gameObjectName)
		{
			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. EnableCross. gameObjectName: " + gameObjectName);
			}
		}

		/// <summary>
		/// Still forwards to Ad.OnCrossClicked, just as on Android.
		/// </summary>
		public void CrossClickedHandler ()
		{
			Ad.OnCrossClicked ();

			AlraTec.DebugConsole += "CrossClickedHandler" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. CrossClickedHandler. Show dialog");
			}
		}

		/// <summary>
		/// Always returns false, and writes no trace line.
		/// </summary>
		public bool IsAdDisabled ()
		{
			bool result = false;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. IsAdDisabled");
			}

			return result;
		}

		/// <summary>
		/// Traces only. This method does not call AdDisabledMessageHandler, so Ad.OnFinishDisableAd
		/// runs only if something else invokes that handler.
		/// </summary>
		public void DisableAd (string gameObjectName)
		{
			AlraTec.DebugConsole += "DisableAd"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. DisableAd. gameObjectName: " + gameObjectName);
			}
		}

		/// <summary>
		/// Same logic as on Android: text that lowercases to "success" gives
		/// Ad.OnFinishDisableAd(true), and any other text gives false. The traced IsAdDisabled
		/// value is read through NativeBridge, not this instance.
		/// </summary>
		public void AdDisabledMessageHandler (string message)
		{
			adDisabledMessage = message;

			AlraTec.DebugConsole += "AdDisabledMessage: " + message + System.Environment.NewLine;

			if (message.ToLower ().Equals ("success")) {
				Ad.OnFinishDisableAd (true);

				AlraTec.DebugConsole += "IsAdDisabled: " + NativeBridge.IsAdDisabled () + System.Environment.NewLine;
			} else {
				Ad.OnFinishDisableAd (false);

				AlraTec.DebugConsole += "IsAdDisabled: " + NativeBridge.IsAdDisabled () + System.Environment.NewLine;
			}

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. AdDisabledMessageHandler. message: " + message);
			}
		}

		//--------------------------------------------------------
		// Interstitial
		//--------------------------------------------------------
		public bool SetInterstitialListener (string gameObjectName)
		{
			// Reports the listener as not set: after tracing the name, it always returns false.
			bool result = false;

			AlraTec.DebugConsole += "SetInterstitialListener"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. SetInterstitialListener. gameObjectName: " + gameObjectName);
			}

			return result;
		}

		public void RemoveInterstitialListener ()
		{
			AlraTec.DebugConsole += "RemoveInterstitialListener" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. RemoveInterstitialListener");
			}


		}

		public bool IsInterstitialLoaded ()
		{
			// Always false, so a caller that checks before showing will never show an
			// interstitial.
			bool result = false;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. IsInterstitialLoaded");
			}

			return result;
		}

		/// <summary>
		/// The three show methods only trace and log; nothing is displayed.
		/// </summary>
		public void ShowInterstitial ()
		{
			AlraTec.DebugConsole += "ShowInterstitial" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowInterstitial");
			}
		}

		public void ShowMandatoryInterstitial ()
		{
			AlraTec.DebugConsole += "ShowMandatoryInterstitial" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowMandatoryInterstitial");
			}
		}

		public void ShowInterstitialOnExit ()
		{
			AlraTec.DebugConsole += "ShowInterstitialOnExit" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowInterstitialOnExit");
			}
		}

		//---------------------------------------------------------
		// Reward Video
		//---------------------------------------------------------
		public void ShowRewardedVideo (int reward, string currency)
		{
			// The reward is traced but never granted, and nothing is reported back.
			AlraTec.DebugConsole += "ShowRewardedVideo"
				+ System.Environment.NewLine
				+ "  reward: "
				+ reward
				+ System.Environment.NewLine
				+ "  currency: "
				+ currency
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowRewardedVideo. reward: " + reward + "; currency: " + currency);
			}
		}

		public bool IsRewardedVideoLoaded ()
		{
			// Always returns false.
			bool result = false;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. Bridge IsRewardedVideoLoaded");
			}

			return result;
		}

		//-----------------------------------------------------
		// Banner Ad params
		//-----------------------------------------------------
		public int GetBannerWidth ()
		{
			// Banner size is always 0 by 0; as on Android, the value is still traced.
			int result = 0;
			AlraTec.DebugConsole += "GetBannerWidth: " + result + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. GetBannerWidth");
			}

			return result;
		}

		public int GetBannerHeight ()
		{
			int result = 0;
			AlraTec.DebugConsole += "GetBannerHeight: " + result + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. GetBannerHeight");
			}

			return result;
		}
	}
}
