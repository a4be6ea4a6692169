/*
 * Checks the two native ad bridges the platform selects. On the default platform
 * NativeBridge.Bridge is an AndroidBridge, which forwards each call to the ad SDK (seen as "[ad
 * SDK]" lines in the captured output) and records calls in AlraTec.DebugConsole. With
 * UNITY_PLATFORM=OSXPlayer it is a MacBridge, which only logs. The message handlers are checked
 * for raising Ad's events.
 */
using System;
using AlraTec;
using Xunit;

public class BridgeTests
{
	/// <summary>
	/// Calls every bridge member once with DebugMode on and returns what they printed; the members'
	/// return values are ignored here.
	/// </summary>
	static string CallEverything (INativeBridge b)
	{
		return Play.Capture (() => {
			b.DebugMode = true;
			b.SetUserInfo ("player-1");
			b.NewSceneEvent ();
			b.ResumeSceneEvent ();
			b.PauseSceneEvent ();
			b.ApplicationInactiveEvent ();
			b.OrientationChangeEvent ();
			b.AddAdListener ("AdHolder", "banner");
			b.RemoveAdListener ("AdHolder", "banner");
			b.EnableCross ("AdHolder");
			b.DisableAd ("AdHolder");
			b.RemoveInterstitialListener ();
			b.ShowInterstitial ();
			b.ShowMandatoryInterstitial ();
			b.ShowInterstitialOnExit ();
			b.ShowRewardedVideo (10, "crystals");
			b.IsRewardedVideoLoaded ();
			b.GetBannerWidth ();
			b.GetBannerHeight ();
		});
	}

	[Fact]
	public void OnAndroidEveryCallReachesTheAdSdkThroughJava ()
	{
		Play.Fresh ();
		// The console is cleared first, so the lines checked below can only come from these calls.
		AlraTec.AlraTec.DebugConsole = "";
		INativeBridge b = NativeBridge.Bridge;
		Assert.IsType<AndroidBridge> (b);
		string log = CallEverything (b);
		Assert.True (b.SetInterstitialListener ("AdHolder"));
		foreach (string call in new[] { "setUserInfo player-1", "newSceneEvent", "resumeSceneEvent", "pauseSceneEvent", "applicationInactiveEvent",
			"addAdListener AdHolder banner", "removeAdListener AdHolder banner", "enableCross AdHolder.onCrossClicked", "disableAd AdHolder.AdDisabledMessageHandler",
			"showInterstitialOnExit", "showRewardedVideo 10 crystals", "isRewardedVideoLoaded: no", "getBannerHeight: 0" })
			Assert.Contains ("[ad SDK] " + call, log);
		Assert.Contains ("Call Bridge. ShowRewardedVideo. reward: 10; currency: crystals", log);
		string console = AlraTec.AlraTec.DebugConsole;
		foreach (string line in new[] { "SetUserInfo", "NewSceneEvent", "AddAdListener", "  result: True", "EnableCross", "DisableAd", "ShowInterstitial", "GetBannerWidth: 0" })
			Assert.Contains (line, console);

		// A null object name makes the Java call throw. The bridge logs the exception and the
		// console ends with a False result, without the test failing.
		log = Play.Capture (() => b.AddAdListener (null, "banner"));
		Assert.Contains ("EXCEPTION AT ADD LISTENER", log);
		Assert.Contains ("AndroidJavaException", log);
		Assert.EndsWith ("  result: False" + Environment.NewLine, AlraTec.AlraTec.DebugConsole);

		// With debug mode off and no logger, the call still reaches the SDK.
		b.DebugMode = false;
		AlraTec.AlraTec.amLogger = null;
		log = Play.Capture (() => b.AddAdListener ("AdHolder", "banner"));
		Assert.Contains ("[ad SDK] addAdListener AdHolder banner", log);
	}

	[Fact]
	public void ElsewhereTheMacBridgeAnswersForThePlatform ()
	{
		Play.Fresh ("UNITY_PLATFORM=OSXPlayer");
		AlraTec.AlraTec.DebugConsole = "";
		INativeBridge b = NativeBridge.Bridge;
		Assert.IsType<MacBridge> (b);
		string log = CallEverything (b);
		// This bridge cannot set an interstitial listener, and nothing reaches the SDK.
		Assert.False (b.SetInterstitialListener ("AdHolder"));
		Assert.DoesNotContain ("[ad SDK]", log);
		Assert.Contains ("Call Bridge. AddAdListener. gameObjectName: AdHolder; bannerType: banner", log);
		Assert.Contains ("OrientationChangeEvent" + Environment.NewLine + "  orientation: LandscapeLeft", AlraTec.AlraTec.DebugConsole);
		Assert.Contains ("ShowRewardedVideo" + Environment.NewLine + "  reward: 10", AlraTec.AlraTec.DebugConsole);
	}

	[Fact]
	public void MessageHandlersReportTheCrossAndTheOutcomeOfDisablingAds ()
	{
		Play.Fresh ();
		bool? finished = null;
		bool crossed = false;
		Ad.DisableAdFinished += ok => finished = ok;
		Ad.CrossClicked += () => crossed = true;
		INativeBridge b = NativeBridge.Bridge;
		b.CrossClickedHandler ();
		Assert.True (crossed);
		// Only the message "SUCCESS" counts as ads disabled, and any other text gives false. The
		// last message is kept in AndroidBridge.adDisabledMessage.
		b.AdDisabledMessageHandler ("SUCCESS");
		Assert.True (finished);
		Assert.Equal ("SUCCESS", AndroidBridge.adDisabledMessage);
		b.AdDisabledMessageHandler ("not paid");
		Assert.False (finished);
		Assert.Contains ("AdDisabledMessage: not paid" + Environment.NewLine + "IsAdDisabled: False", AlraTec.AlraTec.DebugConsole);
	}
}
