/*
 * Moves a bullet toward the target its tower's TurretAI held when the bullet woke. On arrival it
 * applies that tower's Damage through EnemyHP.ChangeHP and destroys itself, and it also dies once
 * its tower or target is gone.
 */
using UnityEngine;

public class BulletAI : MonoBehaviour {
	public GameObject target;
	public GameObject tower;
	public float bulletSpeed = 10;
	
	public Transform Bullet;
	public bool targetCheck;
	EnemyHP hp;
	float dmg;

	void Awake(){
		Bullet = transform;
		// Awake already dereferences tower, so the field must be set before activation.
		bulletSpeed = tower.GetComponent<TurretAI>().attackSpeed;
		target = tower.GetComponent<TurretAI>().currentTarget;
		targetCheck = false;
	}
			
	void Start () {
		hp = target.GetComponent<EnemyHP>();
		dmg = tower.GetComponent<TurretAI>().Damage;
	}
		
	void FixedUpdate () {
		if (tower == null){
			Destroy(this.gameObject);
		}
		else if (tower.name != "Tower3(Clone)"){
		if (target != null) {
			Bullet.localPosition = Vector3.MoveTowards(Bullet.localPosition, target.transform.localPosition, bulletSpeed * 0.3f * Navigation.timeScaling);
			if (tower.name == "Tower4(Clone)" || (tower.name == "Tower2(Clone)" && Bullet.localPosition != target.transform.localPosition)){
			Quaternion newRotation = Quaternion.LookRotation (Bullet.localPosition-target.transform.localPosition, Vector3.forward);
			newRotation.x = 0;
			newRotation.y= 0;
			Bullet.rotation = Quaternion.Slerp (Bullet.rotation, newRotation, Time.deltaTime * bulletSpeed * Navigation.timeScaling);
			}
			// MoveTowards returns the exact target once the remaining distance is within one step,
			// so exact equality marks the hit.
			if (Bullet.localPosition == target.transform.localPosition && hp != null) {
				hp.ChangeHP(-dmg);
				Destroy (this.gameObject);
			}
		}
		 else if (target == null){
				Destroy(this.gameObject);
			}
		}
	}
}
