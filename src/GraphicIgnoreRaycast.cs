/*
 * Logs a message when a left click lands on UI and the EventSystem's selected object carries a
 * Button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class GraphicIgnoreRaycast : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0) && WasJustADamnedButton()) {
			Debug.Log ("Was just a damned button.");
		}
	}

	/// <summary>
	/// All three checks must pass: pointer over UI, something selected, and that object having a
	/// Button.
	/// </summary>
	bool WasJustADamnedButton() {	//checked to see if user has clicked on buttons
		EventSystem eventSystem = EventSystem.current;
		if (!eventSystem.IsPointerOverGameObject()) {
			return false;
		}
		if (!eventSystem.currentSelectedGameObject) {
			return false;
		}
		if (eventSystem.currentSelectedGameObject.GetComponent<Button>() == null) { //button isnt clicked
			return false;
		}
		return true;
	}
}
