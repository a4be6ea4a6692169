/*
 * Follows the start scene, under a German system language, through its status labels, loading dots
 * and camera size until it loads the menu with German menu text.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartSceneShowsStatusesThenLoadsTheMenu ()
	{
		Play.Fresh ("UNITY_SYSTEM_LANGUAGE=German");
		Assert.Equal ("Start", Application.loadedLevelName);
		Play.Run ("wait 0.1");
		Assert.Equal ("Collecting toys...", Play.Text ("StatusLabel"));
		Quaternion dots = GameObject.Find ("LoadingDots").transform.rotation;
		// For a rotation about z alone, 2·atan2(z, w) is the angle; the dots must sit at −45
		// degrees, to one decimal place.
		Assert.Equal (-45, 2 * System.Math.Atan2 (dots.z, dots.w) * 180 / System.Math.PI, 1);
		Play.Run ("wait 1");
		Assert.Equal ("Building menu...", Play.Text ("StatusLabel"));
		Assert.Equal (5.76f, GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize, 2);
		Play.Run ("wait 5");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal ("STUFEN ", Words.MenuSelectLevelText);
	}
}
