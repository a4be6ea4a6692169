/*
 * Holds a tower's level and type and turns them into combat stats. UpgradeTower looks up a fixed
 * table by towerType (1–6) and TurretLevel (1–5) and writes the values into the tower's TurretAI
 * through UpdateStats. It runs once in Awake and again on the first Update after upgradeCheck is
 * set. The object is listed in GameVars.TurretsList and counted in TurretCount for its lifetime.
 */
using UnityEngine;

public class TurretHP : MonoBehaviour {

	public int TurretLevel;

	public int towerType;

	public bool upgradeCheck;

	public AudioClip[] LevelUpSounds;

	public AudioSource[] sounds;

	public AudioSource BulletSound;

	public AudioSource LevelUpSound;

	public Sprite[] TurretImages;

	public Sprite[] BulletImages;

	public Sprite[] FireImages;

	public GameObject CurrentFire;

	public GameObject CurrentBullet;

	public GameObject[] Bullets;

	public Vector2[] FirePositions;

	void Awake(){

		GameVars.TurretsList.Add(gameObject);
		GameVars.TurretCount ++;

		UpgradeTower();

	}

	// Use this for initialization
	void Start () {

		// The first AudioSource serves as the bullet sound and the second as the level-up sound,
		// so the object needs at least two.
		sounds = GetComponents<AudioSource>();


		BulletSound = sounds[0];

		LevelUpSound = sounds[1];
	}
	
	// Update is called once per frame
	void Update () {

		// Set by TurretMenu.UpdateTowers after TurretLevel is raised; the new stats apply on this
		// frame.
		if(upgradeCheck){
			UpgradeTower();
		}
	}

	void OnDestroy(){
		GameVars.TurretsList.Remove(gameObject);
		GameVars.TurretCount --;

		// A dragged, never-placed tower destroyed while the panel flag is on clears it, so tower
		// buttons accept presses again.
		if(gameObject.tag == "tmptower" && TurretMenu.pressOnPanelCheck == true){
			TurretMenu.pressOnPanelCheck = !TurretMenu.pressOnPanelCheck;
		}
	}

	/// <summary>
	/// Ten-argument form: it has no shootCooldown, so calls matching it leave
	/// TurretAI.shootCooldown at its current value.
	/// </summary>
	void UpdateStats(int ammo, float damage, float maxDist, float reloadCd, float towerPrice, float updTowerPrice, float attackSpeed, int updAmmo, float updDistance, float updDamage){

		gameObject.GetComponent<TurretAI>().ammo = ammo;
		gameObject.GetComponent<TurretAI>().Damage = damage;
		gameObject.GetComponent<TurretAI>().maxDistance = maxDist;
		gameObject.GetComponent<TurretAI>().reloadCooldown = reloadCd;
		gameObject.GetComponent<TurretAI>().TowerPrice = towerPrice;
		gameObject.GetComponent<TurretAI>().attackSpeed = attackSpeed;
		gameObject.GetComponent<TurretAI>().updTowerPrice = updTowerPrice;
		gameObject.GetComponent<TurretAI>().updAmmo = updAmmo;
		gameObject.GetComponent<TurretAI>().updDistance = updDistance;
		gameObject.GetComponent<TurretAI>().updDamage = updDamage;

	}

	/// <summary>
	/// Eleven-argument form, used only by tower type 1, which also sets the gap between shots.
	/// </summary>
	protected virtual void UpdateStats(int ammo, float damage, float maxDist, float reloadCd, float towerPrice, float updTowerPrice, float attackSpeed, float shootCooldown, int updAmmo, float updDistance, float updDamage){

		gameObject.GetComponent<TurretAI>().ammo = ammo;
		gameObject.GetComponent<TurretAI>().Damage = damage;
		gameObject.GetComponent<TurretAI>().maxDistance = maxDist;
		gameObject.GetComponent<TurretAI>().reloadCooldown = reloadCd;
		gameObject.GetComponent<TurretAI>().TowerPrice = towerPrice;
		gameObject.GetComponent<TurretAI>().attackSpeed = attackSpeed;
		gameObject.GetComponent<TurretAI>().shootCooldown = shootCooldown;
		gameObject.GetComponent<TurretAI>().updTowerPrice = updTowerPrice;
		gameObject.GetComponent<TurretAI>().updAmmo = updAmmo;
		gameObject.GetComponent<TurretAI>().updDistance = updDistance;
		gameObject.GetComponent<TurretAI>().updDamage = updDamage;


	}

	void UpgradeTower()
	{
		// Mutes the first AudioSource while the game is over or time is stopped, and unmutes it
		// otherwise.
		if(GameVars.isOver == true || Time.timeScale == 0){
			GetComponent<AudioSource>().mute = true;
		}
		else{
			GetComponent<AudioSource>().mute = false;
		}

		// Each row holds a level's stats and price plus a preview of the next level: updTowerPrice
		// equals the next row's TowerPrice, and updAmmo, updDistance and updDamage equal its ammo,
		// range and damage. Type 1 level 1: ammo 30, damage 17, range 120, reload 3, price 50,
		// upgrade 100, attackSpeed 10, shot gap 0.5, next ammo 40, range 150, damage 20.
		if(towerType == 1){

			if(TurretLevel == 1){
				UpdateStats(30, 17, 120, 3f, 50, 100f, 10, 0.5f, 40, 150, 20);

			}
			else if(TurretLevel == 2){
				UpdateStats(40, 20, 150, 3f, 100, 150f, 10, 0.4f, 60, 170, 30);

			}
			else if(TurretLevel == 3){
				UpdateStats(60, 30, 170, 3f, 150, 220f, 15, 0.2f, 100, 170, 35);

			}
			else if(TurretLevel == 4){
				UpdateStats(100, 35, 170, 3f, 220, 999f, 30, 0.1f, 150, 200, 50);

			}
			else if(TurretLevel == 5){
				// At level 5 the preview values are all 0 and TowerPrice is 999.
				UpdateStats(150, 50, 200, 2f, 999f, 0f, 40, 0.1f, 0, 0, 0);

			}
		}
		else if(towerType == 2){

			if(TurretLevel == 1){
				UpdateStats(6, 30, 160, 3f, 75, 100f, 10, 6, 170, 35);

			}
			else if(TurretLevel == 2){
				UpdateStats(6, 35, 170, 3f, 100, 170f, 10, 8, 200, 45);

			}
			else if(TurretLevel == 3){
				UpdateStats(8, 45, 200, 3f, 170, 250f, 10, 10, 220, 80);

			}
			else if(TurretLevel == 4){
				UpdateStats(10, 80, 220, 3f, 250, 999f, 10, 20, 270, 130);

			}
			else if(TurretLevel == 5){
				UpdateStats(20, 130, 270, 2f,999f, 0f,  10, 0, 0, 0);

			}
		}
		else if(towerType == 3){

			if(TurretLevel == 1){
				UpdateStats(100, 13, 100, 10f, 150, 220f, 10, 100, 120, 20);

			}
			else if(TurretLevel == 2){
				UpdateStats(100, 20, 120, 10f, 220, 300f, 10, 100, 150, 25);

			}
			else if(TurretLevel == 3){
				UpdateStats(100, 25, 150, 10f, 300, 400f, 10, 100, 190, 40);

			}
			else if(TurretLevel == 4){
				UpdateStats(100, 40, 190, 10f, 400, 999f, 10, 100, 250, 80);

			}
			else if(TurretLevel == 5){
				UpdateStats(100, 80, 250, 10f, 999f, 0f,  10, 0, 0, 0);

			}
		}
		else if(towerType == 4){

			if(TurretLevel == 1){
				UpdateStats(20, 15, 125, 4f, 45, 110f, 10, 20, 130 ,25);
			}
			else if(TurretLevel == 2){
				UpdateStats(20, 25, 130, 4f, 110, 170f, 10, 20, 170, 40);

			}
			else if(TurretLevel == 3){
				UpdateStats(20, 40, 170, 3f, 170, 240f, 15, 20, 200, 70);

			}
			else if(TurretLevel == 4){
				UpdateStats(20, 70, 200, 2f, 240, 999f, 20, 40, 250, 90);

			}
			else if(TurretLevel == 5){
				UpdateStats(40, 90, 250, 2f,999f,  0f,  25, 0, 0, 0);
			}
		}
		else if(towerType == 5){

			if(TurretLevel == 1){
				UpdateStats(10, 20, 130, 5f, 50, 150f, 10, 10, 170, 30);

			}
			else if(TurretLevel == 2){
				UpdateStats(10, 30, 150, 5f, 150, 190f, 10, 10, 170, 40);

			}
			else if(TurretLevel == 3){
				UpdateStats(10, 40, 170, 5f, 190, 270f, 15, 10, 190, 50);

			}
			else if(TurretLevel == 4){
				UpdateStats(10, 50, 190, 5f, 270, 999f, 15, 20, 260, 70);

			}
			else if(TurretLevel == 5){
				UpdateStats(20, 70, 260, 5f, 999f, 0f, 15, 0, 0, 0);

			}
		}
		else if(towerType == 6){

			if(TurretLevel == 1){
				UpdateStats(20, 25, 120, 7f, 90, 130f, 15, 20, 120, 40);
			}
			else if(TurretLevel == 2){
				UpdateStats(20, 40, 120, 7f, 130, 190f, 15, 25, 160, 50);

			}
			else if(TurretLevel == 3){
				UpdateStats(25, 50, 160, 11f, 190, 330f, 20, 30, 190, 95);

			}
			else if(TurretLevel == 4){
				UpdateStats(30, 95, 190, 15f, 330, 999f, 20, 60, 250, 155);

			}
			else if(TurretLevel == 5){
				UpdateStats(60, 155, 250, 15f, 999f, 0f, 20, 0, 0, 0);

			}
		}

		// Level 1 plays no level-up sound; level n uses LevelUpSounds[n - 1], so level 2 takes
		// index 1.
		if(Navigation.SoundEnabled && TurretLevel != 1){

			LevelUpSound.clip = LevelUpSounds[TurretLevel - 1];
			LevelUpSound.Play();
		}


		// Cleared last, so a type or level outside the table still ends the request without
		// changing stats.
		upgradeCheck = false;
	}

}
