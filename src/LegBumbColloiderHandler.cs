/*
 * When a 2D trigger enters, fades this image out over four seconds and tells LegSurgeryScript to
 * start the injection animation.
 */
using UnityEngine;

public class LegBumbColloiderHandler : MonoBehaviour {
    LegSurgeryScript legsurgeryScript;
	void Start () {
        legsurgeryScript = FindObjectOfType<LegSurgeryScript>();
	}
	
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 4, true);
        legsurgeryScript.StartInjectionAnimation();
    }
}
