using UnityEngine;

public class EnemySound : MonoBehaviour {
	public int EnemiesCount;
	
	AudioSource snd;
	// Use this for initialization
	void Awake () {
		snd = GetComponent<AudioSource>();
	}
	
	void Start () {
		if (Navigation.SoundEnabled == true){
		snd.Play();
		}
		else {
			snd.Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Stops the shared loop once no enemies of this type are counted.
		if (EnemiesCount == 0){
		snd.Stop();
		}
	
	}
}
