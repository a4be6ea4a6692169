/*
 * Exercises the level's bonus buttons (freeze, aura, bomb and cooldown reset) on Level 1 with a
 * tower built and the first wave walking. It checks enemy speeds, tower stats, bonus counts kept
 * in PlayerPrefs and InAppScript, and the button colliders that block use during a cooldown.
 */
using UnityEngine;
using Xunit;

public class BonusTests
{
	/// <summary>
	/// Builds a tower on TowerPlace#5, starts the first wave and waits 2 s, so EnemyList holds
	/// moving enemies for the test.
	/// </summary>
	static void LevelWithEnemies ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("drag Tower1 TowerPlace#5", "click NextWave", "wait 2");
	}

	[Fact]
	public void IceFreezesEveryEnemyForThreeSecondsAndCoolsDown ()
	{
		LevelWithEnemies ();
		Play.Run ("click BonusIce", "wait 0.1");
		Assert.All (GameVars.EnemyList, e => Assert.Equal (0, e.GetComponent<EnemyAI> ().CurrentSpeed));
		Assert.All (GameVars.EnemyList, e => Assert.True (e.GetComponent<EnemyAI> ().IceColb.activeInHierarchy));
		// The position taken 0.1 s into the freeze must not change over the next second.
		Vector3 where = GameVars.EnemyList[0].transform.localPosition;
		Play.Run ("wait 1");
		Assert.Equal (where, GameVars.EnemyList[0].transform.localPosition);
		Assert.Equal ("4", Play.Text ("BonusIce/Count"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Freeze"));
		Assert.False (Play.Get<Collider> ("BonusIce").enabled);
		// At 3.2 s after the click the freeze has ended and speed is back to 3. The button is
		// still cooling down, so a click is refused; after another 27 s its collider is on again.
		Play.Run ("wait 2.1");
		Assert.All (GameVars.EnemyList, e => Assert.Equal (3, e.GetComponent<EnemyAI> ().CurrentSpeed));
		Assert.InRange (Play.Get<Menu> ("BonusIce").ReloadImage.fillAmount, 0.1f, 0.2f);
		Assert.Contains ("collider is off", Play.Run ("click BonusIce"));
		Play.Run ("wait 27");
		Assert.True (Play.Get<Collider> ("BonusIce").enabled);
	}

	[Fact]
	public void AuraDoublesTowerDamageForTenSeconds ()
	{
		LevelWithEnemies ();
		TurretAI ai = GameObject.Find ("Tower1(Clone)").GetComponent<TurretAI> ();
		Play.Run ("click BonusAura");
		// The aura doubles Damage from 17 to 34 and raises attackSpeed from 10 to 15; both return
		// after 10.1 s.
		Assert.Equal (34, ai.Damage);
		Assert.Equal (15, ai.attackSpeed);
		Assert.True (ai.BonusAura.activeInHierarchy);
		Play.Run ("wait 10.1");
		Assert.Equal (17, ai.Damage);
		Assert.Equal (10, ai.attackSpeed);
		Assert.False (ai.BonusAura.activeInHierarchy);
	}

	[Fact]
	public void BombThrownOnTheMapHurtsTheEnemiesWithinReach ()
	{
		LevelWithEnemies ();
		GameObject near = GameVars.EnemyList[0], far = GameVars.EnemyList[3];
		Play.Run ("click BonusBomb");
		Assert.True (GameObject.Find ("BombRadius"));
		Assert.True (Menu.IsBombActive);
		// Tapping the first enemy throws the bomb there. It destroys that enemy (a destroyed
		// object tests false) but not the fourth, and uses one of the five bombs the cancel test
		// below still finds.
		Play.Run ("tap Enemy1(Clone)", "wait 0.5");
		Assert.False (near);
		Assert.True (far);
		Assert.False (GameObject.Find ("BombRadius"));
		Assert.Equal (4, InAppScript.BombsCount);
		Assert.Equal (4, PlayerPrefs.GetInt ("Bomb"));
		Assert.False (Play.Get<Collider> ("BonusBomb").enabled);
	}

	[Fact]
	public void ABombCancelledByASecondClickIsNotThrown ()
	{
		LevelWithEnemies ();
		GameObject near = GameVars.EnemyList[0];
		Play.Run ("click BonusBomb", "click BonusBomb");
		Assert.False (Menu.IsBombActive);
		Play.Run ("tap Enemy1(Clone)", "wait 0.5");
		Assert.True (near);
		Assert.Equal (5, InAppScript.BombsCount);
	}

	[Fact]
	public void ResetCooldownsCostsAHundredOnlyWhenAButtonIsCooling ()
	{
		LevelWithEnemies ();
		GameVars.PlayerMoney = 300;
		Play.Run ("click ResetCooldowns");
		// With nothing cooling, the reset is free. With two buttons cooling, one reset costs 100
		// in all, taking 300 to 200.
		Assert.Equal (300, GameVars.PlayerMoney);
		Play.Run ("click BonusIce", "click BonusAura", "click ResetCooldowns");
		Assert.Equal (200, GameVars.PlayerMoney);
		Assert.True (Play.Get<Collider> ("BonusIce").enabled);
		Assert.Equal (0, Play.Get<Menu> ("BonusAura").ReloadImage.fillAmount);
	}

	[Fact]
	public void NoBonusLeftMeansTheButtonDoesNothing ()
	{
		LevelWithEnemies ();
		InAppScript.FreezesCount = 0;
		Play.Run ("click BonusIce", "wait 0.1");
		Assert.All (GameVars.EnemyList, e => Assert.NotEqual (0, e.GetComponent<EnemyAI> ().CurrentSpeed));
		Assert.True (Play.Get<Collider> ("BonusIce").enabled);
	}
}
