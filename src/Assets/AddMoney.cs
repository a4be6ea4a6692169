/*
 * Floating coin popup shown where an enemy dies. EnemyHP creates it inactive, passes the price
 * through GetParams, then activates it, so Start shows the price, rises 100 units and plays a
 * random coin clip.
 */
using UnityEngine;

public class AddMoney : MonoBehaviour {
	
	public float EnemyPrice;
	public Vector3 enemyPos;
	public AudioClip[] CoinSounds;
	
	float time;
	AudioSource sndSource;
	
	public void GetParams(Vector3 parentPos, float price){
		enemyPos = parentPos;
		EnemyPrice = price;
	}
	
	void Awake(){
		time = 0;
		sndSource = GetComponent<AudioSource>();
	}
	
// Use this for initialization
	void Start () {	
		TweenPosition.Begin (gameObject, 1, new Vector2 (this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y+100));
		this.gameObject.transform.GetChild(0).GetComponent<UILabel>().text = EnemyPrice.ToString();
		if (Navigation.SoundEnabled){
		sndSource.clip = CoinSounds[Random.Range(0,CoinSounds.Length)];
		sndSource.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Unscaled time keeps the one-second lifetime independent of Time.timeScale.
		time += Time.unscaledDeltaTime;
		if (time > 1.0f || GameVars.PauseCheck == true) {
			Destroy(this.gameObject);	
		}
		if (sndSource.isPlaying == true){
		if (GameVars.isOver == true || GameVars.PauseCheck == true){
		sndSource.Stop();
		}
		}
	}
}
