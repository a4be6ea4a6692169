using UnityEngine;

public class DeathSoundScript : MonoBehaviour {

	AudioSource src;
	float t;

	// Use this for initialization
	void Awake () {
		if (this.GetComponent<AudioSource>()){
		src = this.GetComponent<AudioSource>();
		src.volume = 0.5f;
	}
		t = 0;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		// With a source, the object lives until its clip ends or 2 s pass; without one, it lives
		// 0.2 s.
		if (src){
		if (src.isPlaying == false || t > 2){
			Destroy(this.gameObject);
		}
		}
		else if (t > 0.2f){
			Destroy(this.gameObject);
		}
	}

	void OnDestroy(){
	}
}
