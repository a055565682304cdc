/*
 * Watches 2D trigger contacts on the body and tells BodyCleanSceneScript whether the object named
 * exactly "Towel" is over it. BodyCleanSceneScript combines this with its drag flag before it
 * removes any dirt.
 */
using UnityEngine;

public class CharacterBodyColloisionHandler : MonoBehaviour {
	BodyCleanSceneScript bodyCleanSceneScript;
	// Use this for initialization
	void Start () {
		bodyCleanSceneScript = FindObjectOfType<BodyCleanSceneScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		Debug.Log ("Hello" + other.gameObject.name);
		if (other.gameObject.name == "Towel") {
			bodyCleanSceneScript.isTowelRubbing = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.name == "Towel") {
			bodyCleanSceneScript.isTowelRubbing = false;
		}
	}
}
