/*
 * Forwards OnAnimationComplete to the BodyCleanSceneScript found at Start.
 */
using UnityEngine;

public class SprayAnimationHandler : MonoBehaviour {
    BodyCleanSceneScript bodyCleanSceneScript;
	void Start () {
        bodyCleanSceneScript =  FindObjectOfType<BodyCleanSceneScript>();
	}
	
	void Update () {
	
	}
    public void OnAnimationComplete()
    {
        bodyCleanSceneScript.StartStep2();
    }
}
