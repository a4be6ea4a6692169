/*
 * Walks an enemy along a waypoint array, choosing the path and base from the level name and spawn
 * point. The static path arrays must hold their waypoints before Start runs. Touching the current
 * waypoint's trigger advances the index, and FixedUpdate steers toward target. Each enemy type
 * shares one looping sound object, and touching a "finish" trigger damages the base.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class EnemyAI : MonoBehaviour {
	
	public float EnemyPrice = 10;
	public float RotationSpeed = 5f;
	public GameObject target;
	public GameObject spawnPoint;
	public GameObject Base;
	public GameObject IceColb;
	public GameObject BoomAnimation;
	public float Damage = 5;
	public AudioClip enemySound;
	public AudioSource enemyAudioSource;
	
	public float attackDistance = 5;
	public float CurrentSpeed;
	public float BaseSpeed;
	public float attackTimer;
	public static GameObject[] CommonPath = null, CommonPath2, FlyPath;
	Transform Enemy;
	GameObject[] EnemyPath;
	int currentDestinationPoint;
	Quaternion newRotation;
	
	UISpriteAnimation anim;
	
	public int EnemyType;
	public static int abc;
	public static int isAnimateDamage;

	public const float Cooldown = 2;

	// Use this for initialization
	void Start () {
		BaseSpeed = CurrentSpeed;
		if (this.GetComponent<UISpriteAnimation>()){
		anim = this.GetComponent<UISpriteAnimation>();
		}
		else{
			anim = null;
		}
		// EnemyType is the first run of digits in the object name, e.g. "Enemy3(Clone)" gives 3. A
		// name without digits makes int.Parse throw.
		EnemyType = int.Parse(Regex.Match(gameObject.name, @"\d+").Value);
		enemyAudioSource = AttachSoundSource(EnemyType, enemySound);
		Enemy = transform;
		int waveNumber = 0;
		if (Application.loadedLevelName != "HardLevel"){
		// Only the first single digit counts, so "Level12" gives 1. A level name without any digit
		// makes int.Parse throw.
		waveNumber = int.Parse((Regex.Match(Application.loadedLevelName, @"\d")).Value);
		}
		// From wave 4 on, and on HardLevel, spawnPoint1 and spawnPoint2 get separate paths and
		// bases. Other spawn point names leave EnemyPath and Base untouched.
		if (waveNumber >= 4 || Application.loadedLevelName == "HardLevel"){
		if (spawnPoint.name == "spawnPoint1"){
			EnemyPath = CommonPath;
			Base = GameObject.Find("Base1");
		}
		else if (spawnPoint.name == "spawnPoint2"){
			EnemyPath = CommonPath2;
			Base = GameObject.Find("Base2");
		}
		}
		else {
			EnemyPath = CommonPath;
		}
		// Falls back to an object named "Base" when no numbered base was found.
		if (Base == null){
			Base = GameObject.Find("Base");
		}
		target = EnemyPath[currentDestinationPoint];
	}
	
	void FixedUpdate () {
		if (!GameVars.isOver){
		// Zeroing x and y keeps only the z and w parts of the look rotation, so Slerp eases toward
		// it.
		newRotation = Quaternion.LookRotation (transform.localPosition-target.transform.localPosition, Vector3.forward);
		newRotation.x = 0;
		newRotation.y= 0;
		transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime * RotationSpeed * Navigation.timeScaling);
		// Each physics tick moves 0.3 × CurrentSpeed × timeScaling, e.g. speed 5 at scaling 1
		// moves 1.5 units.
		Enemy.localPosition = Vector3.MoveTowards(Enemy.localPosition, target.transform.localPosition, 0.3f * CurrentSpeed * Navigation.timeScaling);
		}
	}
	
	void Update(){
		if (GameVars.isOver == true || Navigation.timeScaling == 0 || Navigation.SoundEnabled == false){
		enemyAudioSource.mute = true;
		}
		else if (GameVars.isOver == false || Navigation.timeScaling == 1 || Navigation.SoundEnabled == true){
		enemyAudioSource.mute = false;
		}
		if (!(anim == null)){
			if (GameVars.isOver == true || Navigation.timeScaling == 0){
				anim.enabled = false;
			}
			else {
				anim.enabled = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// Reaching the finish counts a passed enemy and costs the base Damage life. The 0.15 s
		// delay outlasts the 0.1 s white-red-white flash started on the base sprite.
		if (other.gameObject.tag == "finish") {
			GameVars.passedEnemies++;
			GameVars.BaseLife -= Damage;
			UISprite baseSpr = this.Base.GetComponent<UISprite>();
			StartCoroutine(this.TweenColorOfBase(baseSpr));
			Destroy(gameObject, 0.15f);
		} else if (other.gameObject == target)  
			target = EnemyPath[++currentDestinationPoint];
	}
	
	IEnumerator TweenColorOfBase(UISprite spr){
		spr.color = Color.white;
		yield return new WaitForSeconds(0.05f);
		spr.color = Color.red;
		yield return new WaitForSeconds(0.05f);
		spr.color = Color.white;
	}
	
	/// <summary>
	/// All enemies of one type share one looping AudioSource under UI Root, found by name. Its
	/// EnemySound.EnemiesCount is raised here and lowered in EnemyHP.OnDestroy.
	/// </summary>
	AudioSource AttachSoundSource(int type, AudioClip clip){
		GameObject currentSource = GameObject.Find("enemy"+type+"_source");
		if (!currentSource){
			currentSource = NGUITools.AddChild(GameObject.Find("UI Root"));
			currentSource.name = "enemy"+type+"_source";
			currentSource.AddComponent<AudioSource>();
			currentSource.AddComponent<EnemySound>();
			currentSource.GetComponent<EnemySound>().EnemiesCount = 0;
		}
		AudioSource src = currentSource.GetComponent<AudioSource>();
		currentSource.GetComponent<EnemySound>().EnemiesCount++;
		src.clip = clip;
		src.playOnAwake = true;
		src.loop = true;
		src.volume = 0.3f;
		if (Navigation.SoundEnabled == true){
			src.mute = false;
		}
		else {
			src.mute = true;
		}
		// Play restarts the shared clip each time another enemy of this type starts.
		src.Play();
		return src;
	}
	
}
