using UnityEngine;

public class VoiceSounds : MonoBehaviour {
    public AudioClip[] VoiceSoundsArray;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void PlayVoiceSound()
    {
        // Plays through the main camera's AudioSource, so the scene needs a tagged main camera
        // with one.
        Camera.main.audio.PlayOneShot(VoiceSoundsArray[Random.Range(0, VoiceSoundsArray.Length)]);
    }
}
