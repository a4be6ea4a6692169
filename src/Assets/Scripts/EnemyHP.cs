/*
 * Tracks an enemy's health, sizes and tints its bar, and handles death. Awake registers the enemy
 * in GameVars and prebuilds an inactive coin popup, and Start prebuilds a death animation and
 * finds the sound sources. Bullets call ChangeHP. Update turns HP at or below zero into reward,
 * counters, sound, coin and animation. OnDestroy undoes the registration and frees whichever
 * prebuilt objects went unused.
 */
using UnityEngine;

public class EnemyHP : MonoBehaviour {
	
	public float maxHP = 100f;
	public float curHP = 100f;
	public Color MaxDamageColor = Color.red, MinDamageColor = Color.green;
	public GameObject hpBar;
	public AudioClip[] deathSounds;
	public bool deathCheck;
	
	float maxBar;
	float tParam;
	float enemyPrc;
	AudioSource deathSoundSource, enemySoundSource;
	UISprite hpBarSprite;
	GameObject tmpCoin;
	GameObject deathAnimation;
	static GameObject Root;
	
	void Awake(){
		Root = GameObject.Find("UI Root");
		GameVars.EnemyList.Add(gameObject);
		GameVars.EnemyCount++;
		// A floor of 1 keeps curHP/maxHP from dividing by zero.
		if (maxHP < 1f) maxHP = 1f;
		deathCheck = false;
		hpBarSprite = hpBar.GetComponent<UISprite>();
		// Needs EnemyAI on the same object, and the price is read here in Awake, before
		// EnemyAI.Start.
		enemyPrc = gameObject.GetComponent<EnemyAI>().EnemyPrice;
		tmpCoin = NGUITools.AddChild(Root, GameVars.CoinPrefab);
		tmpCoin.GetComponent<AddMoney>().GetParams(gameObject.transform.localPosition, gameObject.GetComponent<EnemyAI>().EnemyPrice);
		tmpCoin.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		deathAnimation = NGUITools.AddChild(Root, gameObject.GetComponent<EnemyAI>().BoomAnimation);
		deathAnimation.GetComponent<UI2DSprite>().width = gameObject.GetComponent<UISprite>().width;
		deathAnimation.GetComponent<UI2DSprite>().height = gameObject.GetComponent<UISprite>().height;
		deathAnimation.GetComponent<UI2DSprite>().depth = gameObject.GetComponent<UISprite>().depth + 1;
		maxBar = hpBar.transform.localScale.x;
		tParam = 0;
		enemySoundSource = gameObject.GetComponent<EnemyAI>().enemyAudioSource;
		deathSoundSource = GameObject.Find ("deathSound").GetComponent<AudioSource>();
	}
	
	public void ChangeHP (float adjust) {
		// Healing is capped at maxHP but damage has no floor, since death is caught in Update. The
		// bar width is maxBar × curHP/maxHP, e.g. 40 of 100 gives 0.4 × maxBar.
		if (curHP + adjust > maxHP){
			curHP = maxHP;	
		}
		else {
			curHP += adjust;
		}
		hpBar.transform.localScale = new Vector3(maxBar * (curHP/maxHP), hpBar.transform.localScale.y, hpBar.transform.localScale.z);
	}
	
	public virtual void ChangeHP(float adjust, int towerType){
		if (curHP + adjust > maxHP){
			curHP = maxHP;	
		}
		else {
			// Only towerType 3 changes HP here. tParam grows by half the scaled frame time on
			// every call and is never reset, so Lerp applies a growing share of adjust, e.g.
			// tParam 0.1 with adjust -50 removes 5.
			if (towerType == 3){
			tParam += Time.deltaTime/2 * Navigation.timeScaling;
			curHP = Mathf.Lerp(curHP, curHP + adjust, tParam);
			hpBar.transform.localScale = new Vector3(maxBar * (curHP/maxHP), hpBar.transform.localScale.y, hpBar.transform.localScale.z);
			}
		}
		
	}
	
	void Update(){
		// Fades from MinDamageColor at full health to MaxDamageColor at zero.
		hpBarSprite.color = Color.Lerp(MaxDamageColor, MinDamageColor, curHP/maxHP);
		hpBar.transform.rotation = Quaternion.LookRotation (new Vector3(0,0,135));
		if (curHP <=0) {
			deathCheck = true;
			// HardLevel gives no money and shows no coin.
			if (Application.loadedLevelName != "HardLevel"){
			GameVars.PlayerMoney += enemyPrc;
			}
			GameVars.killedEnemies++;
			GameVars.waveDelayTimer++;
			deathSoundSource.clip = deathSounds[Random.Range(0,deathSounds.Length)];
			deathSoundSource.Play();
			if (Application.loadedLevelName != "HardLevel"){
				tmpCoin.transform.localPosition = this.gameObject.transform.localPosition;
				tmpCoin.SetActive(true);
			}
			deathAnimation.transform.localPosition = this.gameObject.transform.localPosition;
			deathAnimation.SetActive(true);
			Destroy(gameObject);
			
		}
		if (GameVars.isOver == true || Navigation.timeScaling == 0 || Navigation.SoundEnabled == false){
		deathSoundSource.mute = true;
		}
		else if (GameVars.isOver == false || Navigation.timeScaling == 1 || Navigation.SoundEnabled == true){
		deathSoundSource.mute = false;
		}
	}
	
	void OnDestroy(){
		GameVars.EnemyList.Remove(gameObject);
		GameVars.EnemyCount --;
		if (enemySoundSource != null){
			enemySoundSource.GetComponent<EnemySound>().EnemiesCount --;
		}
		// The coin survives only a death outside HardLevel, and the death animation only a death.
		// Otherwise these prebuilt objects are destroyed with the enemy.
		if (!deathCheck || Application.loadedLevelName == "HardLevel"){
			Destroy(tmpCoin);
		}
		if (!deathCheck){
			Destroy(deathAnimation);
		}
		
		// On HardLevel, removing the last remaining enemy counts one finished wave.
		if (Application.loadedLevelName == "HardLevel"){	
			if (GameVars.EnemyCount == 0){
			GameVars.hardLevelWavesCount++;
			}
		}
}
}
