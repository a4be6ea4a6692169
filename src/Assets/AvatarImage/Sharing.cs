/*
 * Calls a Java static share method through JNI with an empty first argument, the last saved
 * screenshot path and the current Unity activity.
 */
using System;
using UnityEngine;
public class Sharing {

	public static void share()
	{
			AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass cls_Unitycall = new AndroidJavaClass("com.mk.unitysharing.UnitySharing");
			cls_Unitycall.CallStatic("share", System.String.Empty, ImagePickerInterface.lastScreenshot, currentActivity);

	}
}
