/*
 * Shows the character picked on the selection screen by reading its number from PlayerPrefs in
 * Start and choosing the matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSettings : MonoBehaviour {
	public GameObject character;
	public GameObject sadFace;
	public Sprite[] characterSprites;
	// Use this for initialization
	void Start () {
		SetCharacter (PlayerPrefs.GetInt (Constants.PLAYER_PREF_CHARACTER));
	}

	public void SetCharacter(int characterNumber){
		// Numbers start at 1, so character 2 uses characterSprites[1]. If the key was never
		// written, GetInt returns 0, which gives index -1.
		character.GetComponent<Image> ().sprite = characterSprites [characterNumber-1];
	}

	public void HideSadFace(){
		sadFace.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
