/*
 * Declares what a platform bridge must provide. This covers user info and scene lifecycle notices,
 * ad listeners named by game object, the ad-disable flow, interstitials, rewarded videos and
 * banner size. NativeBridge picks one implementation at runtime.
 */
namespace AlraTec
{
	public interface INativeBridge
	{
		bool DebugMode { get; set; }

		void SetUserInfo (string userInfo);
		void NewSceneEvent ();
		void ResumeSceneEvent ();
		void PauseSceneEvent ();
		void ApplicationInactiveEvent ();
		void OrientationChangeEvent ();
		void AddAdListener (string gameObjectName, string bannerType);
		void RemoveAdListener (string gameObjectName, string bannerType);
		bool IsAdDisabled ();
		void EnableCross (string gameObjectName);
		void CrossClickedHandler ();
		void DisableAd (string gameObjectName);
		void AdDisabledMessageHandler (string message);
		bool SetInterstitialListener (string gameObjectName);
		void RemoveInterstitialListener ();
		bool IsInterstitialLoaded ();
		void ShowInterstitial ();
		void ShowMandatoryInterstitial ();
		void ShowInterstitialOnExit ();
		void ShowRewardedVideo (int reward, string currency);
		bool IsRewardedVideoLoaded ();
		int GetBannerWidth ();
		int GetBannerHeight ();
	}
}
