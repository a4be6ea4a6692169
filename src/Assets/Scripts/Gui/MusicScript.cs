using UnityEngine;

public class MusicScript : MonoBehaviour {
    /// <summary>
    /// Static, so shared by all instances; true mutes the main UI camera's audio.
    /// </summary>
    public static bool MusicCheck;

    // Use this for initialization
    private void Awake() {
    }

    // Update is called once per frame
    private void Update() {
    }

    /// <summary>
    /// Needs an AudioSource on UICamera.mainCamera.
    /// </summary>
    private void MuteCheck() {
        if (!MusicCheck) {
            UICamera.mainCamera.GetComponent<AudioSource>().mute = false;
        }
        else if (MusicCheck) {
            UICamera.mainCamera.GetComponent<AudioSource>().mute = true;
        }
    }
}
