/*
 * Plays Level 1 and HardLevel through drags, clicks and hovers to check tower building, shooting,
 * laser damage, upgrades and selling. Play.ToLevel enters the level with its tutorial closed.
 * GameVars' static money, turret list and enemy list are read directly, or money is set by hand to
 * force the low-money cases. Play.Until steps frame by frame for the combat checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TowerTests
{
	[Fact]
	public void TowerDroppedOnAFreePlaceStandsThereAndIsPaid ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		// These are the shop prices of Tower1 to Tower6, as shown on their Price/Cost labels.
		Assert.Equal (new[] { "50", "75", "150", "45", "50", "90" }, Enumerable.Range (1, 6).Select (i => Play.Text ("Tower" + i + "/Price/Cost")));
		GameObject place = GameObject.Find ("TowerPlace");
		Play.Run ("drag Tower2 TowerPlace");
		GameObject tower = GameObject.Find ("Tower2(Clone)");
		Assert.Equal ("placed", tower.tag);
		Assert.Equal (place.transform.localPosition, tower.transform.localPosition);
		// Tower2 costs 75, so the starting money was 200, since 200 − 75 = 125.
		Assert.Equal (125, GameVars.PlayerMoney);
		Assert.Equal ("reserved", place.tag);
		Assert.False (place.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("towerspot_built", place.GetComponent<UISprite> ().spriteName);
		Assert.True (place.GetComponent<AudioSource> ().isPlaying);
		TurretAI ai = tower.GetComponent<TurretAI> ();
		Assert.Equal (new[] { 6, 30, 160, 3, 75, 100 }, new[] { ai.ammo, ai.Damage, ai.maxDistance, ai.reloadCooldown, ai.TowerPrice, ai.updTowerPrice }.Select (v => (int)v));

		// The second drag changes neither the money nor the turret count.
		Play.Run ("drag Tower1 TowerPlace#1");
		Assert.Equal (125, GameVars.PlayerMoney);
		Assert.Single (GameVars.TurretsList);
	}

	[Fact]
	public void TooLittleMoneyPlaysTheErrorSoundAndMakesNoTower ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		// 140 is below Tower3's price of 150.
		GameVars.PlayerMoney = 140;
		Play.Run ("drag Tower3 TowerPlace");
		Assert.Empty (GameVars.TurretsList);
		Assert.Equal (140, GameVars.PlayerMoney);
		AudioSource error = Play.Get<AudioSource> ("Tower3");
		Assert.Equal ("error", error.clip.name);
		Assert.True (error.isPlaying);
		// The failed drop also returns the mouse to its default state.
		Assert.Equal (GameVars.MouseStates.Default, GameVars.mouseState);
	}

	[Fact]
	public void TowersShootTheNearestEnemyInRangeAndReload ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("drag Tower2 TowerPlace", "click NextWave");
		TurretAI ai = GameObject.Find ("Tower2(Clone)").GetComponent<TurretAI> ();
		EnemyHP first = GameVars.EnemyList[0].GetComponent<EnemyHP> ();
		bool shot = false;
		// shot only ever turns on, so a bullet seen in any stepped frame counts even if it is gone
		// by the end. The loop stops once the tower is reloading with its reload bar showing.
		Assert.True (Play.Until (() => {
			shot |= Engine.AllActive ().Any (o => o.GetComponent<BulletAI> () != null);
			return ai.reloadTimer > 0 && ai.reloadBarChanged && ai.reloadBarChanged.activeInHierarchy;
		}, 20));
		Assert.True (shot);
		// The first enemy may already be destroyed, which also passes.
		Assert.True (!first || first.curHP < first.maxHP);
		Assert.True (GameVars.killedEnemies > 0);
		Assert.NotEqual (Quaternion.identity.w, ai.transform.rotation.w);
	}

	[Fact]
	public void LaserTowerBurnsItsTargetWhileItIsInRange ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("drag Tower3 TowerPlace#2", "click NextWave");
		TurretAI ai = GameObject.Find ("Tower3(Clone)").GetComponent<TurretAI> ();
		// Waits up to 30 seconds for the laser tower to pick a target.
		Assert.True (Play.Until (() => ai.currentTarget, 30));
		GameObject target = ai.currentTarget;
		float hp = target.GetComponent<EnemyHP> ().curHP;
		Play.Run ("wait 0.5");
		Assert.True (ai.Bullet.activeInHierarchy);
		Assert.True (!target || target.GetComponent<EnemyHP> ().curHP < hp);
		// The laser damages through its own Bullet object, and no Beam1 clone is active.
		Assert.DoesNotContain (Engine.AllActive (), o => o.name == "Beam1(Clone)");
	}

	[Fact]
	public void InfoWindowUpgradesForMoneyThenCrystalsAndSellsTheTower ()
	{
		Play.Fresh ();
		PlayerPrefs.SetInt ("gemS", 1000);
		Play.ToLevel ("HardLevel");
		// On HardLevel with 1000 saved crystals, Tower1 is built and selected, and its upgrade
		// button is hovered to show the stats window.
		Play.Run ("drag Tower1 TowerPlace", "click Tower1(Clone)", "hover BackUpdate on");
		Assert.Equal ("LVL 1", Play.Text ("LvlText"));
		Assert.Equal ("-100", Play.Text ("UpgradeText"));
		Assert.Equal ("Attack: [FFFF00]17[-] -> [30ff30]20[-]", Play.Text ("AttackLabel"));
		// After 0.6 seconds of hovering, the range preview is 300 wide.
		Play.Run ("wait 0.6");
		Assert.Equal (300, Play.Get<UISprite> ("UpdateRadius(Clone)").width);
		Play.Run ("hover BackUpdate off");
		Assert.False (GameObject.Find ("StatsWindow"));
		Play.Run ("click BackUpdate");
		Assert.False (TurretMenu.CurrentInfoWindow);
		TurretHP hp = GameObject.Find ("Tower1(Clone)").GetComponent<TurretHP> ();
		Assert.Equal (2, hp.TurretLevel);
		Assert.Equal (20, hp.GetComponent<TurretAI> ().Damage);
		// Money before building was 5000, so 5000 − 50 for Tower1 − 100 for the upgrade = 4850.
		Assert.Equal (4850, GameVars.PlayerMoney);
		Assert.Equal ("tower1_2", hp.GetComponent<UISprite> ().spriteName);
		Play.Run ("click Tower1(Clone)", "click BackUpdate", "click Tower1(Clone)", "click BackUpdate");
		// Two more upgrades, up to level 4, cost 370 together.
		Assert.Equal (4480, GameVars.PlayerMoney);

		Play.Run ("click Tower1(Clone)");
		Assert.Equal ("crystal", Play.Get<UISprite> ("UpdateCost").spriteName);
		// At level 4 the upgrade is priced in crystals, so the money stays put and the crystals
		// fall from 1000 to 101.
		Play.Run ("click BackUpdate");
		Assert.Equal (5, hp.TurretLevel);
		Assert.Equal (4480, GameVars.PlayerMoney);
		Assert.Equal (101, PlayerPrefs.GetInt ("gemS"));
		Play.Run ("click Tower1(Clone)");
		Assert.False (GameObject.Find ("UpgradeText"));
		// Selling frees the place again, and its tag, collider and sprite return to the empty-spot
		// values.
		Play.Run ("click BackDestroy", "wait 0.1");
		Assert.False (hp);
		GameObject place = GameObject.Find ("TowerPlace");
		Assert.Equal ("towerplace", place.tag);
		Assert.True (place.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("towerspot", place.GetComponent<UISprite> ().spriteName);

		Play.Restart ();
		Play.Run ("wait 6");
		// After the restart, the crystal count matches the gemS value left above.
		Assert.Equal (101, InAppScript.CrystallsCount);
	}

	[Fact]
	public void UpgradeWithoutMoneyPlaysTheErrorSound ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("drag Tower1 TowerPlace");
		// 99 is below the 100 that the first upgrade cost in the HardLevel test.
		GameVars.PlayerMoney = 99;
		// Two clicks on the tower open and then close its info window.
		Play.Run ("click Tower1(Clone)", "click Tower1(Clone)");
		Assert.False (TurretMenu.CurrentInfoWindow);
		Play.Run ("click Tower1(Clone)");
		// The AudioSource is added to BackUpdate before the click, and the click's error clip is
		// then read back from it.
		AudioSource error = GameObject.Find ("BackUpdate").AddComponent<AudioSource> ();
		Assert.Contains ("Not enough money for upgrade", Play.Run ("click BackUpdate"));
		Assert.Equal (1, GameObject.Find ("Tower1(Clone)").GetComponent<TurretHP> ().TurretLevel);
		Assert.Equal ("error", error.clip.name);
		Assert.Equal (99, GameVars.PlayerMoney);
	}
}
