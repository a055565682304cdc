/*
 * Plays the same background track in every scene and continues it from the saved position.
 */
using UnityEngine;

public class ContinuesBackgroundMusic : MonoBehaviour {
	public AudioClip[] backgroundMusics;
	// Use this for initialization
	void Start () {
	
	}

	void Awake(){
		if (!Constants.isBackgroundMusicSelected) {
						// Random.Range with ints excludes 1000, so it gives 0 to 999, and the
						// modulo maps that onto a clip index. With 3 clips, 742 gives 742 % 3 = 1.
						int random_num = Random.Range (0, 1000) % backgroundMusics.Length;
						PlayerPrefs.SetInt (Constants.PLAYER_PREF_BACKGROUND_MUSIC_NUMBER, random_num);
						Constants.isBackgroundMusicSelected = true;
		}

		int backgrund_music_number = PlayerPrefs.GetInt (Constants.PLAYER_PREF_BACKGROUND_MUSIC_NUMBER);
		Camera.main.audio.clip = backgroundMusics [backgrund_music_number];
		// Seeks to the position saved before the scene load, so the track carries on instead of
		// restarting.
		Camera.main.audio.time = Constants.backgroungMusicTime;
		Camera.main.audio.Play ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy(){
		
	}
}
