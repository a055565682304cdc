/*
 * Makes its object pulse with an iTween pingPong scale loop, started automatically when
 * doScale_byDefault is set. StopScaling resets the scale to 1 and stops the tween; StartScaling
 * starts the loop again with the same settings.
 */
using UnityEngine;

public class ScalingScript : MonoBehaviour {
    /// <summary>
    /// Target scale and half-cycle time for the pingPong loop.
    /// </summary>
    public float x_value = 1.3f;
    public float y_value = 1.3f;
    public float time = 0.8f;
    public bool doScale_byDefault = true;

    void Start()
    {
        if (doScale_byDefault)
        {
            iTween.ScaleTo(gameObject, iTween.Hash(
                "x", x_value,
                 "y", y_value,
                "easeType", iTween.EaseType.linear,
                "loopType", iTween.LoopType.pingPong,
                "time", time
               ));
        }
    }

    public void StopScaling()
    {
        // Sets the scale back to 1 so the object does not stay stuck mid-pulse.
        gameObject.transform.localScale =  new Vector3(1f,1f,1f);
        iTween.Stop(gameObject);
    }

    public void StartScaling()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
               "x", x_value,
                "y", y_value,
               "easeType", iTween.EaseType.linear,
               "loopType", iTween.LoopType.pingPong,
               "time", time
              ));
    }

	// Update is called once per frame
	void Update () {
	}
}
