/*
 * Switches the screen to its end state by showing one list of panels and then hiding another.
 * Because showing comes first, a panel that is in both lists ends up hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEndScript : MonoBehaviour {
	public GameObject[] panelsToShowOnGameEnd;
	public GameObject[] PanelsToCloseOnGameEnd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnGameEnd(){
		// A null array is skipped, so either list can be left unset.
		if (panelsToShowOnGameEnd != null) {
						for (int i = 0; i < panelsToShowOnGameEnd.Length; i++) {
								panelsToShowOnGameEnd [i].SetActive (true);
						}
				}

		if (PanelsToCloseOnGameEnd != null) {
						for (int i = 0; i < PanelsToCloseOnGameEnd.Length; i++) {
								PanelsToCloseOnGameEnd [i].SetActive (false);
						}
				}
	}
}
