/*
 * Fades this Image out each frame and deactivates the object once it is almost clear; enabling it
 * again restores full opacity.
 */
using UnityEngine;

public class OpacityHandler : MonoBehaviour {
    public float initialValue = 1;
    public float speed = 3;
	// Use this for initialization
	void Start () {
	}

    void OnEnable()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
    }
	
	// Update is called once per frame
	void Update () {
        // Each frame moves alpha part of the way to 0; at speed 3 and 60 fps it keeps about 95%,
        // so it falls below 0.1 after about 45 frames, about 0.75 s.
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, Mathf.Lerp(gameObject.GetComponent<UnityEngine.UI.Image>().color.a, 0, Time.deltaTime * speed));
        if (gameObject.GetComponent<UnityEngine.UI.Image>().color.a < 0.1f)
        {
            gameObject.SetActive(false);
        }
	}
}
