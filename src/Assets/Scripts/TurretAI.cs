/*
 * Runs a placed tower's combat every frame. It picks the nearest enemy in range, turns toward it,
 * and fires on a shot timer until its ammo runs out. It then waits out a reload, shown by a
 * shrinking bar. TurretHP writes the stats (ammo, Damage, maxDistance, reloadCooldown) into this
 * component. The target is stored on the Bullet template so spawned shots inherit it. Tower3
 * clones hit the target directly through EnemyHP, while other towers spawn bullet copies under UI
 * Root.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurretAI : MonoBehaviour
{	
	public GameObject[] AllTargets;
	public GameObject currentTarget;
	public GameObject Ground;

	public GameObject Fire;

	public GameObject Bullet;

	public GameObject tmp;

	public GameObject reloadBar;

	public GameObject reloadBarChanged;

	public GameObject BonusAura;

	public float Damage = 10f;

	public float maxDistance = 10f;

	public float minDistance = 1f;

	public float rotationSpeed = 2.0F;

	public float attackSpeed = 10f;

	public float TowerPrice;

	public float updTowerPrice;

	public float shootCooldown = 0.5f;

	public float shootTimer;

	public float reloadCooldown = 2f;

	public float reloadTimer;

	public int ammo = 10;

	public int updAmmo;

	public float updDamage;

	public float updDistance;

	GameObject Root;

	private int ammobag;

	private float maxBar;

	private UISpriteAnimation anim;

	void Awake(){

		// ammobag keeps the magazine size seen at Awake and is what ammo is refilled to at each
		// reload.
		ammobag = ammo;
		Root = GameObject.Find("UI Root");

		if (gameObject.name == "Tower4(Clone)" || gameObject.name == "Tower6(Clone)") {
			anim = GetComponent<UISpriteAnimation>();
		}
		else {
			anim = null;
		}
	}

	void Start(){
		maxBar = reloadBar.transform.localScale.x;


	}

	void Update(){

		// Combat runs only on towers tagged "placed" while unpaused, so a tower still being
		// dragged never shoots.
		if(!GameVars.PauseCheck && gameObject.tag == "placed"){

			if(!Navigation.SoundEnabled || GameVars.PauseCheck == true || GameVars.isOver == true){

				GetComponent<AudioSource>().volume = 0f;
			}
			else{
				GetComponent<AudioSource>().volume = 0.5f;
			}

			if(reloadTimer > 0){

				if(reloadBarChanged == null){
					reloadBarChanged = NGUITools.AddChild(gameObject, reloadBar);
				}

				reloadBarChanged.SetActive(true);
				reloadBarChanged.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, 135f));
				// Bar width follows the remaining share of the reload: with reloadCooldown 3 and
				// reloadTimer 1.5 the bar is half of maxBar.
				reloadBarChanged.transform.localScale = new Vector3((maxBar * (reloadTimer/reloadCooldown)), reloadBarChanged.transform.localScale.y, reloadBarChanged.transform.localScale.z);

				// The timer can pass below zero. It is clamped back to exactly 0 only while a
				// target is in range, and firing waits for that exact 0.
				reloadTimer -= (Time.deltaTime * Navigation.timeScaling);
				Fire.SetActive(false);
				Bullet.SetActive(false);

				if(anim){
                    anim.enabled = false;
				}
			}

			if(currentTarget != null){
				var dist = Vector2.Distance(gameObject.transform.localPosition, currentTarget.transform.localPosition);

				if(dist > minDistance && maxDistance > dist){
					// Looks from the target toward the tower with forward as up, then zeroes x and
					// y so only the z and w parts remain and the turn stays in the screen plane.
					var rot = Quaternion.LookRotation(transform.localPosition - currentTarget.transform.localPosition, Vector3.forward);
					rot.x = 0;
					rot.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed *Navigation.timeScaling);

					if(reloadTimer < 0){
						reloadTimer = 0f;
						Destroy(reloadBarChanged);
					}

					if(reloadTimer == 0){

						if(shootTimer > 0){
							shootTimer -= (Time.deltaTime * Navigation.timeScaling);
						}

						if(shootTimer < 0){
							shootTimer = 0;
						}

						if(shootTimer == 0){

							// Tower3 keeps one sound running, restarting it only once stopped;
							// other towers restart their sound on every shot.
							if(Navigation.SoundEnabled && gameObject.name == "Tower3(Clone)"){
								if (!(GetComponent<AudioSource>().isPlaying)){
									GetComponent<AudioSource>().Play();
								}
							}
							else if(Navigation.SoundEnabled && gameObject.name != "Tower3(Clone)"){

								GetComponent<AudioSource>().Play();
							}



							if(gameObject.name != "Tower3(Clone)"){

								if(anim){

									string name = GetComponent<UISprite>().spriteName;

									// Drops the last two characters of the sprite name to form the
									// animation prefix, e.g. "turret12" becomes "turret".
									name = name.Remove(name.Length - 2);

									GetComponent<UISpriteAnimation>().enabled = true;

									GetComponent<UISpriteAnimation>().namePrefix = name;

								}

								Fire.SetActive(true);

								if(gameObject.name == "Tower5(Clone)" && gameObject.GetComponent<TurretHP>().TurretLevel == 4){

									Vector2 tmpPosition = Fire.transform.localPosition;
									tmpPosition.y = 43;
									tmpPosition.x = -3;
									Fire.transform.localPosition = tmpPosition;
								}

								tmp = NGUITools.AddChild(Fire, Bullet);
								tmp.transform.parent = Root.transform;
								tmp.SetActive(true);
								// Only this branch spends ammo. Tower3 shots never do, so Tower3
								// reloads only when GameVars.EnemyCount is 0.
								ammo--;

							}
							else
							{
								Bullet.SetActive(true);

								EnemyHP en = currentTarget.GetComponent<EnemyHP>();
								if (en != null)
									en.ChangeHP(-Damage,gameObject.GetComponent<TurretHP>().towerType);
							}

							shootTimer = shootCooldown;
						}

						// Reload starts when the magazine is empty or no enemies remain. Ammo is
						// refilled at once, and the timer then blocks firing until it counts down.
						if(ammo <= 0 || GameVars.EnemyCount == 0){
							reloadTimer = reloadCooldown;

							if(gameObject.name == "Tower3(Clone)"){
								GetComponent<AudioSource>().Stop();
							}

							ammo = ammobag;

						}
					}
				}else{
					currentTarget = null;

					if(anim){
                        anim.enabled = false;
					}

					Destroy(tmp);
				}
			}
			else {
				currentTarget = FindTarget();
				// Storing the target on the Bullet template makes every copy spawned from it start
				// with that target.
				Bullet.GetComponent<BulletAI>().target = currentTarget;

				if(gameObject.name == "Tower3(Clone)"){
					GetComponent<AudioSource>().Stop();
				}

				Fire.SetActive(false);
				Bullet.SetActive(false);

				if(anim){
					anim.enabled = false;
				}

			}
		}

		if(GameVars.PauseCheck == true){
			Bullet.SetActive(false);
			GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Returns the enemy in GameVars.EnemyList nearest by 2D local distance. It returns null when
	/// the list is empty or that nearest enemy lies beyond maxDistance. The distance == 0 test lets
	/// the first enemy seed the comparison.
	/// </summary>
	public GameObject FindTarget (){
		float distance = 0;
		GameObject target = null;

		var enemies = GameVars.EnemyList.ToArray();
		foreach(GameObject go in enemies){
			if(Vector2.Distance(go.transform.localPosition ,gameObject.transform.localPosition) < distance || distance == 0){
				distance = Vector2.Distance(go.transform.localPosition ,gameObject.transform.localPosition);
				target = go;
			}
		}

		//если врагов в радиусе нет текущей цели присваиваем кун
		return (distance > maxDistance) ? null : target;
	}
}
