/*
 * Handles buttons that play a click and load another scene, using the ClickSoundHandler found in
 * Start. Before most loads it stores the main camera's music position in
 * Constants.backgroungMusicTime, which ContinuesBackgroundMusic reads in the next scene to carry
 * on from the same point.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasInputHandler : MonoBehaviour {
	ClickSoundHandler clickSoundHandler;
	// Use this for initialization
	void Start () {
		clickSoundHandler = FindObjectOfType<ClickSoundHandler> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoTo_MainMenu(){
		clickSoundHandler.PlayClickSound ();
		// The music position is not saved here, so whatever value was stored earlier is kept.
		Application.LoadLevel ("MainMenu");
	}

	public void GoTo_ChracterSelection(){
				// This path plays no click sound.
				Constants.backgroungMusicTime = Camera.main.audio.time;
				Application.LoadLevel ("CharacterSelection");
	}

	public void GoTo_DressupScene(int character_number){
		clickSoundHandler.PlayClickSound ();
		Constants.backgroungMusicTime = Camera.main.audio.time;
		// The character choice is written before the load so the next scene can read it from
		// PlayerPrefs.
		FindObjectOfType<CharacterSelectionScene> ().SetCharacter (character_number);
				Application.LoadLevel ("DressUpScene");
	}

	public void OnFeedbackButtonClick(){
		clickSoundHandler.PlayClickSound ();
		// Opens the app's store page in the platform's browser or store app.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.belnevoapps.legsurgery");
	}

	public void OnReplayButtonClick(){
		clickSoundHandler.PlayClickSound ();
		Application.LoadLevel ("CharacterSelection");
	}

	public void OnMenuButtonPressed(){
		clickSoundHandler.PlayClickSound ();
		Debug.Log ("Menu Button Pressed");
		// The menu handler is looked up on each press instead of being cached.
		FindObjectOfType<TopMenuHandler> ().OnMenuButtonPressed ();
	}

	public void PlayClickSound(){
		clickSoundHandler.PlayClickSound ();
	}

	public void Goto_LegSurgery_Scene(){
		clickSoundHandler.PlayClickSound ();
		Constants.backgroungMusicTime = Camera.main.audio.time;
		Application.LoadLevel ("LegSurgeryScene");
	}

	public void Goto_BoneReplacement_Scene(){
		clickSoundHandler.PlayClickSound ();
		Constants.backgroungMusicTime = Camera.main.audio.time;
		Application.LoadLevel ("BoneReplacementScene");
	}

	public void Goto_Adon_Scene(){
		clickSoundHandler.PlayClickSound ();
		Constants.backgroungMusicTime = Camera.main.audio.time;
		Application.LoadLevel ("Adon Scene");
	}

	public void GameOver(){

	}
}
