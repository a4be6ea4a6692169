/*
 * Checks the crystal shop, opened both from the menu and from inside a level, and checks that
 * bought bonuses survive a restart on the same save.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void FirstLaunchGiftsAndCrystalsBuyBonusesThatAreKept ()
	{
		// A fresh save starts with 100 crystals and 5 bombs, and the log reports that the host has
		// no store.
		Assert.Contains ("[store] no store on this machine", Play.Fresh () + Play.Run ("wait 6"));
		Assert.Equal (100, InAppScript.CrystallsCount);
		Assert.Equal (5, InAppScript.BombsCount);
		Play.Run ("click Shop");
		Assert.True (GameObject.Find ("ShopWindow"));
		Play.Run ("click BombButton", "click IceButton");
		// Bomb and ice together cost 73 crystals, so 100 − 73 = 27, and bombs go from 5 to 6.
		Assert.Equal (27, InAppScript.CrystallsCount);
		Assert.Equal (6, InAppScript.BombsCount);
		Assert.Equal (6, InAppScript.FreezesCount);
		Assert.Equal ("27", Play.Text ("ShopCrystals"));
		Assert.Equal ("6", Play.Text ("BombButton/Owned"));
		Play.Run ("click DamageButton", "click IceButton");
		// The second pair of clicks leaves the crystals at 27.
		Assert.Equal (27, InAppScript.CrystallsCount);
		Assert.Equal (5, InAppScript.AurasCount);
		Play.Run ("click PurchaseButton");
		Assert.False (GameObject.Find ("ShopWindow"));

		Play.Restart ();
		Play.Run ("wait 6");
		Assert.Equal (27, InAppScript.CrystallsCount);
		Assert.Equal (6, InAppScript.BombsCount);
		Assert.Equal (6, InAppScript.FreezesCount);
		Assert.Equal (5, InAppScript.AurasCount);
	}

	[Fact]
	public void ShopInALevelPausesIt ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("click Shop");
		Assert.True (GameObject.Find ("ShopWindow"));
		Assert.Equal (0, Time.timeScale);
		Play.Run ("click PurchaseButton");
		Assert.False (GameObject.Find ("ShopWindow"));
		Assert.Equal (1, Time.timeScale);
	}
}
