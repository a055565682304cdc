/*
 * Runs the character selection screen: it requests an interstitial ad when the scene starts,
 * stores the picked character in PlayerPrefs, and plays the exit animation. Escape returns to the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionScene : MonoBehaviour {
	public AudioClip ClickSound;

	// Use this for initialization
	void Start () {
		MoPub.requestInterstitialAd (MoPubAdUnitIds._interstitialAdUnit, string.Empty);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("MainMenu");
		}
	}

	public void SetCharacter(int characterNumber){
		// Any number other than 2 is stored as 1, so the saved value is 1 or 2, which
		// CharacterSettings turns into a sprite index by subtracting one.
		if (characterNumber == 1) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_CHARACTER, 1);
		} else if (characterNumber == 2) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_CHARACTER, 2);
		} else {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_CHARACTER, 1);
		}

		Camera.main.audio.PlayOneShot (ClickSound);
		animation.Play ("CharacterGoBackAnimation");
		
	}

	public void Goto_Scene1(){
		// Moves on to the checkup scene.
		Application.LoadLevel("CheckupScene");
	}
}
