// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject) and for the Java classes
// the game reaches through it: android.os.Environment, com.unity3d.player.UnityPlayer, the share
// sheet com.mk.unitysharing.UnitySharing, and com.am.events.Event, the publisher's ad SDK, which
// is not rebuilt: it takes listeners, never has an ad loaded, and never disables ads (unpaid).
// Calls are made by Java method name; an unknown class or a failing call throws, as off Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException (string message) : base (message)
		{
		}
	}

	public class AndroidJavaObject
	{
		internal object target;
		internal Type type;

		internal AndroidJavaObject (object target, Type type)
		{
			this.target = target;
			this.type = type;
		}

		protected object Invoke (string method, object[] args)
		{
			// Methods are matched by name and parameter count only, the first one found wins, and
			// a null target limits the search to static methods; Unity picks the Java overload by
			// the argument types instead.
			MethodInfo m = type.GetMethods ().FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length && x.IsStatic == (target == null));
			if (m == null) throw new AndroidJavaException ("java.lang.NoSuchMethodError: " + method);
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				throw new AndroidJavaException ("java.lang." + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		public T Call<T> (string method, params object[] args)
		{
			return (T)Invoke (method, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// Only these four class names resolve, and any other makes the constructor throw
		/// ClassNotFoundException, whereas Unity on Android reaches any class the app loads.
		/// </summary>
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type> {
			{ "android.os.Environment", typeof(JavaSide.Environment) },
			{ "com.unity3d.player.UnityPlayer", typeof(JavaSide.UnityPlayer) },
			{ "com.mk.unitysharing.UnitySharing", typeof(JavaSide.UnitySharing) },
			{ "com.am.events.Event", typeof(JavaSide.AdEvents) },
		};

		public AndroidJavaClass (string className) : base (null, Find (className))
		{
		}

		static Type Find (string className)
		{
			if (!classes.TryGetValue (className, out Type t)) throw new AndroidJavaException ("java.lang.ClassNotFoundException: " + className);
			return t;
		}

		public void CallStatic (string method, params object[] args)
		{
			Invoke (method, args);
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			return (T)Invoke (method, args);
		}

		public T GetStatic<T> (string field)
		{
			// A field name this type lacks ends in a NullReferenceException here, where Unity
			// throws AndroidJavaException.
			return (T)type.GetField (field).GetValue (null);
		}
	}

	namespace JavaSide
	{
		/// <summary>android.os.Environment: external storage is the folder ANDROID_EXTERNAL_STORAGE names.</summary>
		public class Environment
		{
			public static AndroidJavaObject getExternalStorageDirectory ()
			{
				// Android reports the device's shared storage; here the folder comes from this
				// variable or else sdcard under persistentDataPath, and nothing creates it.
				string path = System.Environment.GetEnvironmentVariable ("ANDROID_EXTERNAL_STORAGE");
				if (string.IsNullOrEmpty (path)) path = Path.Combine (Application.persistentDataPath, "sdcard");
				return new AndroidJavaObject (new JavaFile (path), typeof(JavaFile));
			}
		}

		public class JavaFile
		{
			readonly string path;

			public JavaFile (string path)
			{
				this.path = path;
			}

			public string getAbsolutePath ()
			{
				return Path.GetFullPath (path);
			}
		}

		public class UnityPlayer
		{
			public static AndroidJavaObject currentActivity = new AndroidJavaObject (new UnityPlayer (), typeof(UnityPlayer));
		}

		/// <summary>The share sheet: hands the file on, which fails for a missing file.</summary>
		public class UnitySharing
		{
			public static void share (string text, string file, AndroidJavaObject activity)
			{
				if (!File.Exists (file)) throw new FileNotFoundException ("no file to share", file);
				Debug.Log ("[share sheet] sharing " + file + (string.IsNullOrEmpty (text) ? "" : " with \"" + text + "\""));
			}
		}

		/// <summary>The publisher's ad SDK (com.am.events.Event), not rebuilt: every call is logged and answered.</summary>
		public class AdEvents
		{
			static Dictionary<string, string> listeners = new Dictionary<string, string> ();

			static void Log (string call)
			{
				Debug.Log ("[ad SDK] " + call);
			}

			public static void setUserInfo (string userInfo) { Log ("setUserInfo " + userInfo); }
			public static void newSceneEvent () { Log ("newSceneEvent"); }
			public static void resumeSceneEvent () { Log ("resumeSceneEvent"); }
			public static void pauseSceneEvent () { Log ("pauseSceneEvent"); }
			public static void applicationInactiveEvent () { Log ("applicationInactiveEvent"); }

			public static bool addAdListener (string gameObjectName, string bannerType)
			{
				listeners[gameObjectName] = bannerType;
				Log ("addAdListener " + gameObjectName + " " + bannerType);
				return true;
			}

			public static bool removeAdListener (string gameObjectName, string bannerType)
			{
				Log ("removeAdListener " + gameObjectName + " " + bannerType);
				return listeners.Remove (gameObjectName);
			}

			public static void enableCross (string gameObjectName, string handler) { Log ("enableCross " + gameObjectName + "." + handler); }
			public static bool isAdDisabled () { Log ("isAdDisabled: no"); return false; }
			public static void disableAd (string gameObjectName, string handler) { Log ("disableAd " + gameObjectName + "." + handler + ": not paid, ads stay"); }

			public static bool setInterstitialListener (string gameObjectName)
			{
				Log ("setInterstitialListener " + gameObjectName.Trim ());
				return true;
			}

			public static void removeInterstitialListener () { Log ("removeInterstitialListener"); }
			public static bool isInterstitialLoaded () { Log ("isInterstitialLoaded: no"); return false; }
			public static void showInterstitial () { Log ("showInterstitial: none loaded"); }
			public static void showMandatoryInterstitial () { Log ("showMandatoryInterstitial: none loaded"); }
			public static void showInterstitialOnExit () { Log ("showInterstitialOnExit: none loaded"); }
			public static void showRewardedVideo (int reward, string currency) { Log ("showRewardedVideo " + reward + " " + currency + ": none loaded"); }
			public static bool isRewardedVideoLoaded () { Log ("isRewardedVideoLoaded: no"); return false; }
			public static int getBannerWidth () { Log ("getBannerWidth: 0"); return 0; }
			public static int getBannerHeight () { Log ("getBannerHeight: 0"); return 0; }
		}
	}
}
