/*
 * Forwards gameplay button presses to a GamePlayScript, a ClickSoundHandler and a TopMenuHandler,
 * all looked up once in Start. The option item buttons each pass their own fixed option number
 * from 1 to 9 along with the item number bound to the button. The camera and sound buttons also
 * close the top menu.
 */
using UnityEngine;

public class CanvasInputHandler_GamePlay : MonoBehaviour {
	GamePlayScript gameplayScript;
	ClickSoundHandler clickSoundHandler;
	TopMenuHandler topMenuHandler;
	/// <summary>
	/// The music toggle state lives only in this instance and starts on, so it is not kept across
	/// scene loads.
	/// </summary>
	bool isMusic = true;
	// Use this for initialization
	void Start () {
		gameplayScript = FindObjectOfType<GamePlayScript> ();
		clickSoundHandler = FindObjectOfType<ClickSoundHandler> ();
		topMenuHandler = FindObjectOfType<TopMenuHandler> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnNextButtonPressed(){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.ShowNextPanel ();
	}

	public void OnBackButtonPressed(){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.ShowPreviousPanel ();
	}

	public void OnCamButtonPressed(){
		Debug.Log ("Cam Button Pressed");
		topMenuHandler.HideMenuDirectCall ();
		gameplayScript.PlayCameraEffect ();
	}

	public void OnSoundButtonPressed(){
		Debug.Log ("Sound Button Pressed");
		// Each press flips the state: the first press stops the camera's music and the next one
		// plays it again.
		isMusic = !isMusic;
		if (isMusic) {
				Camera.main.audio.Play ();
		} else {
				Camera.main.audio.Stop ();
		}

		topMenuHandler.HideMenuDirectCall ();
	}

	public void OnHomeButtonPressed(){
		Debug.Log ("Home Button Pressed");
		// The click here goes through GamePlayScript instead of the ClickSoundHandler.
		gameplayScript.PlayClickSound ();
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// The option number comes from the button's bound argument and is passed unchanged to
	/// GamePlayScript.
	/// </summary>
	public void OnOptionPressed(int optionNumber){
		Debug.Log ("Option Number " + optionNumber + " pressed");
		clickSoundHandler.PlayClickSound ();
		gameplayScript.OnOptionIconPressed (optionNumber);
	}

	public void SetOption1_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (1, item_number);
	}

	public void SetOption2_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
			gameplayScript.SetOption_item (2, item_number);
	}

	public void SetOption3_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (3, item_number);
	}

	public void SetOption4_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
			gameplayScript.SetOption_item (4, item_number);
	}

	public void SetOption5_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (5, item_number);
	}

	public void SetOption6_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (6, item_number);
	}

	public void SetOption7_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (7, item_number);
	}

	public void SetOption8_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
		gameplayScript.SetOption_item (8, item_number);
	}

	public void SetOption9_Item(int item_number){
		clickSoundHandler.PlayClickSound ();
			gameplayScript.SetOption_item (9, item_number);
	}
}
