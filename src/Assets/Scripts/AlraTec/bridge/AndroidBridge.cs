/*
 * Routes the INativeBridge calls to static methods of a Java class, reached through Unity's
 * AndroidJavaClass. Each call wraps the Java invocation in a try/catch that logs through
 * AlraTec.amLogger when it exists. It then appends a trace line to the shared AlraTec.DebugConsole
 * string and, when DebugMode is set, writes a log line. The Java class handle is created lazily by
 * InitAndroidClass, but only some methods trigger that; the scene, ad listener and DisableAd calls
 * skip Java until a handle exists. Query methods fall back to false or 0 when anything fails.
 */
using UnityEngine;

namespace AlraTec
{
	public class AndroidBridge : INativeBridge
	{
		/// <summary>
		/// Each constant is the exact name of a static Java method passed to CallStatic, so a
		/// misspelt name fails only at runtime, where the exception is caught and logged.
		/// </summary>
		const string SET_USER_INFO = "setUserInfo";
		const string NEW_SCENE_EVENT = "newSceneEvent";
		const string RESUME_SCENE = "resumeSceneEvent";
		const string PAUSE_SCENE = "pauseSceneEvent";
		const string APPLICATION_INACTIVE = "applicationInactiveEvent";
		const string ADD_AD_LISTENER = "addAdListener";
		const string REMOVE_AD_LISTENER = "removeAdListener";
		const string ENABLE_CROSS = "enableCross";
		const string ON_CROSS_CLICKED = "onCrossClicked";
		const string DISABLE_AD = "disableAd";
		const string IS_AD_DISABLED = "isAdDisabled";
		/// <summary>
		/// Unlike the others, this is not called as a Java method: it is passed as an argument to
		/// the Java disableAd call and spells the name of AdDisabledMessageHandler below.
		/// </summary>
		const string AD_DISABLED_MESSAGE_HANDLER = "AdDisabledMessageHandler";
		const string SET_INTERSTITIAL_LISTENER = "setInterstitialListener";
		const string REMOVE_INTERSTITIAL_LISTENER = "removeInterstitialListener";
		const string IS_INTERSTITIAL_LOADED = "isInterstitialLoaded";
		const string SHOW_INTERSTITIAL = "showInterstitial";
		const string SHOW_MANDATORY_INTERSTITIAL = "showMandatoryInterstitial";
		const string SHOW_INTERSTITIAL_ON_EXIT = "showInterstitialOnExit";
		const string SHOW_REWARD_VIDEO = "showRewardedVideo";
		const string IS_REWARD_VIDEO_LOADED = "isRewardedVideoLoaded";
		const string GET_BANNER_WIDTH = "getBannerWidth";
		const string GET_BANNER_HEIGHT = "getBannerHeight";

		/// <summary>
		/// Null until InitAndroidClass runs; every Java call in this instance goes through this one
		/// handle.
		/// </summary>
		AndroidJavaClass playerActivityContext = null;
		/// <summary>
		/// Static, so it keeps the last message given to AdDisabledMessageHandler across all
		/// AndroidBridge instances; starts empty.
		/// </summary>
		public static string adDisabledMessage = string.Empty;

		public bool DebugMode {
			get;
			set;
		}

		public AndroidBridge ()
		{
		}

		/// <summary>
		/// Builds a new handle on each call, replacing any earlier one; the other methods call it
		/// only when the handle is still null.
		/// </summary>
		public void InitAndroidClass ()
		{
			playerActivityContext = new AndroidJavaClass ("com.am.events.Event");
		}

		/// <summary>
		/// Initialises the handle on demand before forwarding userInfo, so this can be the first
		/// bridge call made.
		/// </summary>
		public void SetUserInfo (string userInfo)
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				if (playerActivityContext != null) {
					playerActivityContext.CallStatic (SET_USER_INFO, userInfo);
				}
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			// The trace line is appended whether or not the Java call succeeded.
			AlraTec.DebugConsole += "SetUserInfo" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. SetUserInfo. userInfo: " + userInfo);
			}
		}

		/// <summary>
		/// No lazy init here: if no earlier call created the handle, the Java method is skipped
		/// silently and only the trace and log lines are written. The same holds for resume, pause,
		/// inactive, both ad listener calls and DisableAd, so one of the lazily initialising
		/// methods must run first.
		/// </summary>
		public void NewSceneEvent ()
		{
			if (playerActivityContext != null) {
				try {
					playerActivityContext.CallStatic (NEW_SCENE_EVENT);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "NewSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. NewSceneEvent");
				// DebugMode is a bool, so this line always logs System.Boolean.
				AlraTec.amLogger.Log ("Type: " + DebugMode.GetType ().ToString ());
			}
		}

		public void ResumeSceneEvent ()
		{
			if (playerActivityContext != null) {
				try {
					playerActivityContext.CallStatic (RESUME_SCENE);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "ResumeSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ResumeSceneEvent");
			}
		}

		public void PauseSceneEvent ()
		{
			if (playerActivityContext != null) {
				try {
					playerActivityContext.CallStatic (PAUSE_SCENE);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "PauseSceneEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. PauseSceneEvent");
			}
		}

		public void ApplicationInactiveEvent ()
		{
			if (playerActivityContext != null) {
				try {
					playerActivityContext.CallStatic (APPLICATION_INACTIVE);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "ApplicationInactiveEvent" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ApplicationInactiveEvent");
			}
		}

		/// <summary>
		/// Reads Screen.orientation (for example Portrait or LandscapeLeft) but sends nothing to
		/// Java and adds no trace line, so its only output is the DebugMode log.
		/// </summary>
		public void OrientationChangeEvent ()
		{
			string newOrientation = Screen.orientation.ToString();
			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. OrientationChangeEvent. orientation: " + newOrientation);
			}
		}

		/// <summary>
		/// The bool returned by Java is recorded only in the trace and is not returned to the
		/// caller. It stays false when the handle is null or the call throws.
		/// </summary>
		public void AddAdListener (string gameObjectName, string bannerType)
		{
			bool result = false;
			if (playerActivityContext != null) {
				try {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.Log ("TRYING TO ADD LISTENER");
					}
					result = playerActivityContext.CallStatic<bool> (ADD_AD_LISTENER, gameObjectName, bannerType);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.Log ("EXCEPTION AT ADD LISTENER");
					}
					result = false;
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "AddAdListener"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine
				+ "  bannerType: "
				+ bannerType
				+ System.Environment.NewLine
				+ "  result: "
				+ result
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. AddAdListener. gameObjectName: " + gameObjectName + "; bannerType: " + bannerType);
			}
		}

		/// <summary>
		/// Mirrors AddAdListener with the same argument pair; its result is likewise only traced.
		/// </summary>
		public void RemoveAdListener (string gameObjectName, string bannerType)
		{
			bool result = false;
			if (playerActivityContext != null) {
				try {
					result = playerActivityContext.CallStatic<bool> (REMOVE_AD_LISTENER, gameObjectName, bannerType);
				} catch (System.Exception e) {
					result = false;
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

			AlraTec.DebugConsole += "RemoveAdListener"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine
				+ "  bannerType: "
				+ bannerType
				+ System.Environment.NewLine
				+ "  result: "
				+ result
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. RemoveAdListener. gameObjectName: " + gameObjectName + "; bannerType: " + bannerType);
			}
		}

		/// <summary>
		/// Lazy-inits the handle, then returns the Java answer, or false on any failure, including
		/// a failed init. Unlike most methods it adds no trace line.
		/// </summary>
		public bool IsAdDisabled ()
		{
			bool result = false;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<bool> (IS_AD_DISABLED);
			} catch (System.Exception e) {
				result = false;
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. IsAdDisabled");
			}

			return result;
		}

		/// <summary>
		/// The GameObject name and the ON_CROSS_CLICKED string go in one object array, which
		/// CallStatic's params argument spreads into two Java arguments.
		/// </summary>
		public void EnableCross (string gameObjectName)
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (
					ENABLE_CROSS,
					new object[] {
						gameObjectName,
						ON_CROSS_CLICKED
					}
				);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "EnableCross"
				+ System.Environment.NewLine
				+ "  gameObjectName: "
				+ gameObjectName
				+ System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. EnableCross. gameObjectName: " + gameObjectName);
			}
		}

		/// <summary>
		/// Makes no Java call; it forwards to Ad.OnCrossClicked before tracing.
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
		/// No result is read here. The second argument is the name of AdDisabledMessageHandler, the
		/// method that processes a reply string.
		/// </summary>
		public void DisableAd (string gameObjectName)
		{
			if (playerActivityContext != null) {
				try {
					playerActivityContext.CallStatic (
						DISABLE_AD,
						new object[] {
							gameObjectName,
							AD_DISABLED_MESSAGE_HANDLER
						}
					);
				} catch (System.Exception e) {
					if (AlraTec.amLogger != null) {
						AlraTec.amLogger.LogException (e);
					}
				}
			}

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
		/// Stores the message first, then treats it as success only if ToLower makes it equal
		/// "success". "Success" and "SUCCESS" therefore give true, and any other text gives false.
		/// A null message is stored, after which ToLower throws. The IsAdDisabled value in the
		/// trace is read through NativeBridge rather than through this instance.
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

		/// <summary>
		/// Returns the Java bool, or false when the lazy init or the call fails.
		/// </summary>
		public bool SetInterstitialListener (string gameObjectName)
		{
			bool result = false;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<bool> (SET_INTERSTITIAL_LISTENER, gameObjectName);
			} catch (System.Exception e) {
				result = false;
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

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

		/// <summary>
		/// Lazy-inits, then calls the Java method with no arguments; failures are logged and
		/// otherwise ignored.
		/// </summary>
		public void RemoveInterstitialListener ()
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (REMOVE_INTERSTITIAL_LISTENER);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "RemoveInterstitialListener" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. RemoveInterstitialListener");
			}


		}

		/// <summary>
		/// result is assigned only on success, so a thrown call leaves it false. Like IsAdDisabled,
		/// it adds no trace line.
		/// </summary>
		public bool IsInterstitialLoaded ()
		{
			bool result = false;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<bool> (IS_INTERSTITIAL_LOADED);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. IsInterstitialLoaded");
			}

			return result;
		}

		/// <summary>
		/// ShowInterstitial, ShowMandatoryInterstitial and ShowInterstitialOnExit differ only in
		/// the Java method name, and none of them checks IsInterstitialLoaded first.
		/// </summary>
		public void ShowInterstitial ()
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (SHOW_INTERSTITIAL);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "ShowInterstitial" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowInterstitial");
			}
		}

		public void ShowMandatoryInterstitial ()
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (SHOW_MANDATORY_INTERSTITIAL);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "ShowMandatoryInterstitial" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowMandatoryInterstitial");
			}
		}

		public void ShowInterstitialOnExit ()
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (SHOW_INTERSTITIAL_ON_EXIT);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "ShowInterstitialOnExit" + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. ShowInterstitialOnExit");
			}
		}

		/// <summary>
		/// reward and currency reach Java as an int and a string in that order, for example (50,
		/// "coins").
		/// </summary>
		public void ShowRewardedVideo (int reward, string currency)
		{
			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				playerActivityContext.CallStatic (SHOW_REWARD_VIDEO, reward, currency);
			} catch (System.Exception e) {
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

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

		/// <summary>
		/// Returns false on a failed init or call; adds no trace line.
		/// </summary>
		public bool IsRewardedVideoLoaded ()
		{
			bool result = false;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<bool> (IS_REWARD_VIDEO_LOADED);
			} catch (System.Exception e) {
				result = false;
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. IsRewardedVideoLoaded");
			}

			return result;
		}

		/// <summary>
		/// Returns the Java int, or 0 when init or the call fails, so 0 cannot be told apart from a
		/// real zero width. The returned value is traced.
		/// </summary>
		public int GetBannerWidth ()
		{
			int result = 0;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<int> (GET_BANNER_WIDTH);
			} catch (System.Exception e) {
				result = 0;
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "GetBannerWidth: " + result + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. GetBannerWidth");
			}

			return result;
		}

		/// <summary>
		/// Same pattern as GetBannerWidth, for the height.
		/// </summary>
		public int GetBannerHeight ()
		{
			int result = 0;

			try {
				if (playerActivityContext == null) {
					InitAndroidClass ();
				}
				result = playerActivityContext.CallStatic<int> (GET_BANNER_HEIGHT);
			} catch (System.Exception e) {
				result = 0;
				if (AlraTec.amLogger != null) {
					AlraTec.amLogger.LogException (e);
				}
			}

			AlraTec.DebugConsole += "GetBannerHeight: " + result + System.Environment.NewLine;

			if (DebugMode) {
				AlraTec.amLogger.Log ("Call Bridge. GetBannerHeight");
			}

			return result;
		}
	}
}
