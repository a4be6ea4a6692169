/*
 * Handles building, upgrading and selling towers. One script sits on several kinds of object, told
 * apart by tag and name: tower buttons ("towerbutton"), a tower being dragged ("tmptower"), placed
 * towers ("placed") and the BackUpdate and BackDestroy buttons. Pressing a button spawns the
 * chosen prefab, which follows the cursor and each frame looks for a TowerPlace; releasing the
 * mouse places it and charges TowerPrice, or destroys it. Clicking a placed tower stores it in
 * GameVars.CurrentTower and opens the info window, whose buttons act on that tower. Static fields
 * carry state between instances.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class TurretMenu : MonoBehaviour {

	public Sprite TowerSpot;

	public Sprite TowerSprite;

	public Sprite[] GreenRedSpots;

	public static AudioClip ErrorSound;

	public GameObject InfoWindow;

	public GameObject StatsWindow;

	public GameObject Root;

	public GameObject Radius;

	public static GameObject CurrentInfoWindow;

	public static GameObject CurrentRadius;

	public static int tmpTowerType;

	public static bool clickCheck = false;

	public static bool pressOnPanelCheck = false;

	public static GameObject tmpTower;

	public float tParam;

	GameObject Spot;

	UISprite uiSpr;

	bool foundPlace;


	void Start(){

		tParam = 0f;

		if(gameObject.tag == "tmptower"){

			Spot = gameObject.transform.FindChild("spot").gameObject;

			uiSpr = Spot.GetComponent<UISprite>();
		}

		foundPlace = false;
	}

	void Update(){

		// MusicCheck true mutes this object's AudioSource, false unmutes it; objects without one
		// are skipped.
		if(MusicScript.MusicCheck == false){
			if(gameObject.GetComponent<AudioSource>() != null){
				GetComponent<AudioSource>().mute = false;
			}
		}

		else if(MusicScript.MusicCheck == true){

			if(gameObject.GetComponent<AudioSource>() != null){
				GetComponent<AudioSource>().mute = true;
			}
		}


	

		if(gameObject.tag == "tmptower"){

			FindNearestTowerPlaceOrDie(gameObject);
		}

	}


	void FindNearestTowerPlaceOrDie (GameObject obj)
	{
		GameObject target = null;

		// The marker shows the previous frame's scan: GreenRedSpots[0] when a place was found, [1]
		// otherwise.
		if(foundPlace){

			uiSpr.spriteName = GreenRedSpots[0].name;
		}
		else{

			uiSpr.spriteName = GreenRedSpots[1].name;
		}

		Collider[] cols = Physics.OverlapSphere(obj.transform.position, 0.05f);

		// Stops at the first collider named TowerPlace, which counts only within 5 units on both x
		// and y; any other collider met before it clears foundPlace.
		foreach(Collider col in cols){

			if(col.name == "TowerPlace"){

				if(Mathf.Abs(col.transform.position.x - obj.transform.position.x) < 5){

					if(Mathf.Abs(col.transform.position.y - obj.transform.position.y) < 5){

						foundPlace = true;

						target = col.gameObject;
					}
				}

				break;
			}

			else{
				foundPlace = false;
			}

	    }

		// Decided on the first frame the left button is up: drop on the found place, or destroy
		// the copy and reset the mouse state.
		if(Input.GetMouseButton(0) == false){


			if(foundPlace && target != null){

				PlaceTowers(target, obj);


			}else{

				NGUITools.Destroy(obj);
				GameVars.mouseState = GameVars.MouseStates.Default;

			}

			pressOnPanelCheck = false;

		}
	}

	void PlaceTowers(GameObject TowerPlace, GameObject Tower){

		// A "reserved" spot already holds a tower, so the new one is destroyed and nothing is
		// charged.
		if(TowerPlace.tag == "reserved"){

			Debug.Log("This spot already has a tower!");

			NGUITools.Destroy(Tower);
		}
		else
        {
			Tower.transform.localPosition = TowerPlace.transform.localPosition;

			if(Tower != null){

				TurretAI at = Tower.GetComponent<TurretAI>();
				at.Ground = TowerPlace;

				GameVars.PlayerMoney -= at.TowerPrice;
			}

			// Tagging "placed" turns on TurretAI's combat loop; disabling UICursor stops the tower
			// following the mouse.
			Tower.tag = "placed";
			Tower.GetComponent<UICursor>().enabled = false;
			Tower.GetComponent<UISprite>().depth = 2;

			// Reserving the place and disabling its collider hides it from later drags until
			// SellTower frees it.
			TowerPlace.tag = "reserved";
			TowerPlace.GetComponent<BoxCollider>().enabled = false;
			TowerPlace.GetComponent<UISprite>().depth = 1;
			TowerPlace.GetComponent<UISprite>().spriteName = TowerSprite.name;

			Spot.SetActive(false);

			GameVars.isTowerPlaced = true;

			if(Navigation.SoundEnabled){

				TowerPlace.GetComponent<AudioSource>().Play();
			}

			GameVars.mouseState = GameVars.MouseStates.Default;
		}


	}

	void OnPress(bool isPressed){

		if(isPressed && gameObject.tag == "towerbutton" && pressOnPanelCheck == false){

			// Takes the first single digit in the button name as the type, e.g. "Button4" gives 4
			// and picks ArrayOfTowers[3].
			tmpTowerType = int.Parse(Regex.Match(gameObject.name, @"\d").Value);

			// Needs an entry in GameVars.Places and money for the prefab's TowerPrice;
			// pressOnPanelCheck then blocks further presses until the drag ends.
			if(GameVars.Places.Count > 0 && GameVars.PlayerMoney >= GameVars.ArrayOfTowers[tmpTowerType - 1].GetComponent<TurretAI>().TowerPrice){

				GameVars.mouseState = GameVars.MouseStates.Placing;

				pressOnPanelCheck = true;

				tmpTower = Instantiate(GameVars.ArrayOfTowers[tmpTowerType - 1]) as GameObject;
				tmpTower.transform.parent = GameObject.Find("UI Root").transform;
				tmpTower.tag = "tmptower";

				if(Input.GetMouseButton(0)){

					if(!tmpTower.GetComponent<UICursor>()){

						tmpTower.AddComponent<UICursor>();

					}

					tmpTower.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
			else{

				GameVars.mouseState = GameVars.MouseStates.Default;

				Debug.Log("Places Count" + GameVars.Places.Count);
				Debug.Log("Not enough place or money! " + GameVars.PlayerMoney + " - " + GameVars.ArrayOfTowers[tmpTowerType - 1].GetComponent<TurretAI>().TowerPrice);

				AudioSource asr;

				if(gameObject.GetComponent<AudioSource>()){

					asr = gameObject.GetComponent<AudioSource>();
				}
				else{

					asr = gameObject.AddComponent<AudioSource>();
				}

				asr.clip = ErrorSound;
				asr.volume = 0.5f;

				if(Navigation.SoundEnabled){

					asr.Play();
				}

			}

		}
	}

	void OnHover(bool isOver){

		if(gameObject.name == "BackUpdate" && GameVars.CurrentTower.GetComponent<TurretHP>().TurretLevel < 5){

			if(isOver){

				StatsWindow.SetActive(true);

			}
			else{

				StatsWindow.SetActive(false);
			}
		}
	}

	//При переходе на меню паузы приостанавливает работу UI по клику на значки.
	void OnClick(){

		if(GameVars.PauseCheck == false){

			if(gameObject.name == "BackDestroy"){

				SellTower(GameVars.CurrentTower);
			}

			else if(gameObject.name == "BackUpdate"){

				UpdateTowers(GameVars.CurrentTower);

			}else{

				

				// clickCheck makes clicks toggle: the first click on a placed tower opens the
				// window, the next click on any object with this script hides it.
				if(clickCheck == false && gameObject.tag == "placed"){

					GameVars.CurrentTower = gameObject;

					float updTowerPrice = gameObject.GetComponent<TurretAI>().updTowerPrice;


					if(CurrentInfoWindow == null){

						CurrentInfoWindow = NGUITools.AddChild(Root, InfoWindow);

					}

					// Below level 5 the label shows the upgrade cost; at level 5 the window's
					// third child is greyed and its first child removed.
					if(gameObject.GetComponent<TurretHP>().TurretLevel < 5){

						GameObject.Find("UpgradeText").GetComponent<UILabel>().text = "-" + updTowerPrice;
					}
					else{
						CurrentInfoWindow.transform.GetChild(2).GetComponent<UISprite>().color = Color.grey;
						Destroy(CurrentInfoWindow.transform.GetChild(2).GetChild(0).gameObject);
					}

					GameObject.Find("LvlText").GetComponent<UILabel>().text = "LVL " + gameObject.GetComponent<TurretHP>().TurretLevel;

					clickCheck = true;
				}
				else if(clickCheck == true){

					HideInfo();
				}
			}
		}
	}



	public void HideInfo(){

		clickCheck = false;
		// A destroyed window compares equal to null, so the next tower click builds a new one.
		Destroy(CurrentInfoWindow);
	}

	void SellTower(GameObject Tower){

		foreach(GameObject go in GameVars.Places){

			// Frees the reserved place within 0.4 local units on both axes; the tower is destroyed
			// either way and no money is returned.
			if(Mathf.Abs(Tower.transform.localPosition.x - go.transform.localPosition.x) < 0.4){

				if(Mathf.Abs(Tower.transform.localPosition.y - go.transform.localPosition.y) < 0.4){

					if(go.tag == "reserved"){

						go.tag = "towerplace";
						go.GetComponent<BoxCollider>().enabled = true;
						go.GetComponent<UISprite>().spriteName = TowerSpot.name;

						break;

					}
				}
			}
		}

		Destroy(Tower);

		HideInfo();
	}

	/// <summary>
	/// LVL is the level before the upgrade, so each array is read at that index for the new look:
	/// going from level 1 to 2 reads index 1.
	/// </summary>
	void ApplyUpgradeVisuals(GameObject Tower, int LVL){

		TurretHP turretHP = Tower.GetComponent<TurretHP>();
		TurretAI turretAI = Tower.GetComponent<TurretAI>();

		if(Tower.name == "Tower1(Clone)" || Tower.name == "Tower5(Clone)"){

			UISprite fireSprite = turretHP.CurrentFire.GetComponent<UISprite>();
			fireSprite.spriteName = turretHP.FireImages[LVL].name;
			fireSprite.depth = 2;
			turretHP.CurrentFire.transform.localPosition = turretHP.FirePositions[LVL];
		}

		if(Tower.name == "Tower3(Clone)"){

			turretAI.Bullet.SetActive(false);
			turretHP.CurrentBullet = turretHP.Bullets[LVL];
			turretAI.Bullet = turretHP.CurrentBullet;
		}

		UISprite towerSprite = Tower.GetComponent<UISprite>();
		towerSprite.spriteName = turretHP.TurretImages[LVL].name;
		towerSprite.MakePixelPerfect();

		UISprite bulletSprite = turretHP.CurrentBullet.GetComponent<UISprite>();
		bulletSprite.spriteName = turretHP.BulletImages[LVL].name;
		bulletSprite.MakePixelPerfect();
	}

	public void UpdateTowers(GameObject Tower){

		int LVL = Tower.GetComponent<TurretHP>().TurretLevel;



		if(LVL < 5){

           

			float updTowerPrice = Tower.GetComponent<TurretAI>().updTowerPrice;

			Debug.Log(updTowerPrice + ", " + Tower.GetComponent<TurretHP>().towerType + ", " + LVL);


			// Reaching level 5 costs crystals the first time for this tower name, recorded in
			// PlayerPrefs under the name plus "buyCheck"; afterwards it costs PlayerMoney. Too few
			// crystals does nothing, with no error sound.
			if(LVL == 4 && PlayerPrefs.GetInt(Tower.name + "buyCheck") == 0){

				if(InAppScript.CrystallsCount >= updTowerPrice){

					ApplyUpgradeVisuals(Tower, LVL);

					Tower.GetComponent<TurretHP>().TurretLevel += 1;
					InAppScript.CrystallsCount -= (int)updTowerPrice;
					PlayerPrefs.SetInt(Tower.name + "buyCheck", 1);
					InAppScript.SaveSettings();

					// TurretHP applies the new level's stats on its next Update.
					Tower.GetComponent<TurretHP>().upgradeCheck = true;
				}

			}
			else if(GameVars.PlayerMoney >= updTowerPrice){

				ApplyUpgradeVisuals(Tower, LVL);

				Tower.GetComponent<TurretHP>().TurretLevel += 1;
				GameVars.PlayerMoney -= updTowerPrice;

				Tower.GetComponent<TurretHP>().upgradeCheck = true;
			}

			else{

				Debug.Log("Not enough money for upgrade");

				AudioSource asr;

				if(gameObject.GetComponent<AudioSource>()){

					asr = gameObject.GetComponent<AudioSource>();
				}
				else{

					asr = gameObject.AddComponent<AudioSource>();
				}

				asr.clip = ErrorSound;
				asr.volume = 0.5f;

				if(Navigation.SoundEnabled){

					asr.mute = false;
				}
				else{

					asr.mute = true;
				}

				asr.Play();
			}
		}

		else{

			Debug.Log("Max level");
		}

		HideInfo();
	}

}
