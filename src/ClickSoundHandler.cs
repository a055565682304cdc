using UnityEngine;

public class ClickSoundHandler : MonoBehaviour {
	public AudioClip clickSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayClickSound(){
		// Plays through the main camera's audio source, the same one that carries the background
		// music.
		Camera.main.audio.PlayOneShot (clickSound);
	}
}
