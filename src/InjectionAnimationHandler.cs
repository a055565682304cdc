using UnityEngine;

public class InjectionAnimationHandler : MonoBehaviour {
	LegSurgeryScript legsurgeryScript;
	// Use this for initialization
	void Start () {
		legsurgeryScript = FindObjectOfType<LegSurgeryScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnAnimationcomplete(){
		// Called when the injection animation finishes, to move the leg surgery to its next step.
		legsurgeryScript.Step4 ();
	}
}
