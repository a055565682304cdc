/*
 * Runs a leg treatment in steps held in step. In step 1, holding the spray fills a progress bar
 * and fades in the cream layer. In step 2, dragging the cotton fades the cream and dirt layers
 * out. In step 3, the dragged injection hits the bump collider and starts its animation. Each
 * handler checks step first; FixedUpdate moves to Step2 when the bar is full and OnCottonDrag
 * moves to Step3 when both layers are clear. ArrowIndicators[step - 1] points at the tool for the
 * current step.
 */
using UnityEngine;
using UnityEngine.UI;

public class LegSurgeryScript : MonoBehaviour {
    public AudioSource audioSource;
    public AudioSource spraySound;
    public AudioSource cottonsound;
    public AudioClip ClickSound;
    public AudioClip SparkleSound;
    public GameObject legBump;
    public GameObject Sparkle;
    public VoiceSounds voiceSounds;
    public GameObject NextButton;
    public GameObject[] ArrowIndicators;

    /// <summary>
    /// Starting local positions, saved in Awake so tools can be put back later.
    /// </summary>
    Vector3 sprayInitialPosition;
    Vector3 cottonInitialPosition;
    Vector3 creamInitialPosition;
    Vector3 injectionInitialPosition;

    public GameObject spray;
    public GameObject spray_default;
    public GameObject[] sprayframes;

    public GameObject[] injectionframes;
    public GameObject injectionDefault;

    public GameObject cotton;
    public GameObject cream;
    public GameObject cream_default;
    public GameObject injection;

    public GameObject handIndicator;
    public GameObject dirtLayer;
    public GameObject creameLayer;
    public GameObject sprayLayer;

    public GameObject progress;
    public GameObject progressBar;
    [HideInInspector]
    public int step;

    [HideInInspector]
    bool isSceneCompleted;
    public GameObject[] creamBlobs;

    bool isShowProgress;
    bool updateProgressbar;

    bool isInjectionAnimStarted;
    public GameObject ArrowLegBumb;
    //Use this for initialization
    void Start () {
        // Awake has already saved the positions; the flow starts at step 1, with its arrow shown.
        step = 1;
        SetArrowIndicator();
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("CheckupScene");
        }

    }

    public void Awake()
    {
        InitializePositions();
    }

    public void InitializePositions()
    {
        cottonInitialPosition = cotton.transform.localPosition;
        sprayInitialPosition = spray.GetComponent<RectTransform>().localPosition;
        creamInitialPosition = cream.transform.localPosition;
        injectionInitialPosition = injection.transform.localPosition;
    }
	
	void FixedUpdate () {
        if ((step == 1) && updateProgressbar)
        {
            // Grows the bar by 0.2 per second; in FixedUpdate, deltaTime is the fixed step, so
            // from 0 the bar fills after about five seconds of spraying.
            progressBar.transform.localScale += new Vector3(0 , 0.2f * Time.deltaTime, 0);
            // Keeps x at 1 and z at 0 so that only the height changes.
            progressBar.transform.localScale = new Vector3(1, progressBar.transform.localScale.y, 0);

            UnityEngine.UI.Image creamImage = creameLayer.GetComponent<UnityEngine.UI.Image>();
            // Raises the cream layer's alpha by 0.2 per second, in step with the bar.
            creamImage.color = creamImage.color + new Color(1, 1, 1, (0.2f) * Time.deltaTime);

            // Step2 sets step to 2, so this block runs only until the bar is full.
            if (progressBar.transform.localScale.y >= 1)
            {
                Step2();
            }
        }

        if (step == 2)
        {
            // While in step 2 the spray goes back to its start on every physics tick.
            spray.GetComponent<RectTransform>().localPosition = sprayInitialPosition;
        }
	}

    void HideArrowIndicator()
    {
        for (int i = 0; i < ArrowIndicators.Length; i++)
        {
            ArrowIndicators[i].SetActive(false);
        }
    }

    void SetArrowIndicator()
    {
        for (int i = 0; i < ArrowIndicators.Length; i++)
        {
            ArrowIndicators[i].SetActive(false);
        }

        // step must be between 1 and ArrowIndicators.Length.
        ArrowIndicators[step - 1].SetActive(true);
    }

    /// <summary>
    /// Letting go pauses the bar, resets the spray frames and starts the spray pulsing again.
    /// </summary>
    public void OnSprayTouchUp()
    {
        if (step == 1)
        {
            spraySound.Stop();
            updateProgressbar = false;
            StopSprayAnimation();
            spray.GetComponent<ScalingScript>().StartScaling();
        }
    }

    public void OnSprayTouch()
    {
        // The isShowProgress flag means the bar is reset to empty only on the first touch; later
        // touches carry on from where it stopped.
        if (!isShowProgress && step == 1)
        {
            ShowProgress();
            isShowProgress = true;
            HideArrowIndicator();
        }


        if (step == 1)
        {
            if (!spray.animation.isPlaying)
            {
                spray.animation.Play();
            }
            if (!spraySound.isPlaying)
            {
                spraySound.Play();
            }
            // FixedUpdate fills the bar only while this flag is set; OnSprayTouchUp clears it.
            updateProgressbar = true;
        }
    }
    public void OnSprayDrag()
    {
        if (step == 1)
        {
            if (!spraySound.isPlaying)
            {
                spraySound.Play();
            }
            spray.transform.position = Input.mousePosition;
            // Returns the spray to scale 1 and stops its pulsing while it is dragged.
            spray.GetComponent<ScalingScript>().StopScaling();
        }
    }

    public void ShowProgress()
    {
        progress.SetActive(true);
        // Zero scale shows the bar as empty.
        progressBar.transform.localScale = new Vector3(0, 0, 0);
    }

    public void Step2()
    {
        step = 2;
        StopSprayAnimation();
        spraySound.Stop();
        progress.SetActive(false);
        SetArrowIndicator();
        handIndicator.SetActive(true);
        cotton.GetComponent<ScalingScript>().StartScaling();

    }

    public void Step3()
    {
        cottonsound.Stop();
        injection.GetComponent<ScalingScript>().StartScaling();

        // Puts the cotton back at its starting spot once cleaning is done.
        cotton.transform.localPosition = cottonInitialPosition;

        ArrowLegBumb.SetActive(true);
        step = 3;
        SetArrowIndicator();
    }

    public void StopSprayAnimation()
    {
        // Hides every frame, then shows only the first, so the spray looks at rest.
        for(int i = 0 ; i < sprayframes.Length ; i++)
        {
            sprayframes[i].SetActive(false);
        }
        sprayframes[0].SetActive(true);
        spray.animation.Stop();
    }


    public void OnCottonDrag()
    {
        if (step == 2)
        {
            cotton.GetComponent<ScalingScript>().StopScaling();
            if (!cottonsound.isPlaying)
            {
                cottonsound.Play();
            }
            cotton.transform.position = Input.mousePosition;

            UnityEngine.UI.Image creamImage = creameLayer.GetComponent<UnityEngine.UI.Image>();
            // Each drag event takes 0.2 × deltaTime off the alpha of both layers, so they fade
            // only while the cotton keeps moving.
            creamImage.color = creamImage.color + new Color(1, 1, 1, (-0.2f) * Time.deltaTime);


            UnityEngine.UI.Image dirtImage = dirtLayer.GetComponent<UnityEngine.UI.Image>();
            dirtImage.color = dirtImage.color + new Color(1, 1, 1, (-0.2f) * Time.deltaTime);



            // Both layers must reach zero alpha; Step3 sets step to 3, so this runs only once.
            if (dirtLayer.GetComponent<UnityEngine.UI.Image>().color.a <= 0)
            {
                if (creameLayer.GetComponent<UnityEngine.UI.Image>().color.a <= 0)
                {
                    Step3();
                }
            }

        }

    }

    public void OnCottonTouch()
    {
        if (step == 2)
        {
            handIndicator.SetActive(false);
            HideArrowIndicator();
        }
    }

    public void onCottonTouchUp()
    {
        if (step == 2)
        {
            cotton.GetComponent<ScalingScript>().StartScaling();
        }
    }

    public void OnCreamDrag()
    {
        cream.transform.position = Input.mousePosition;
    }

    public void OnCreamTouch()
    {
    }

    public void onCreamTouchUp()
    {

    }


    public void OnInjectionDrag()
    {
        // After the injection animation starts, isInjectionAnimStarted locks the syringe in place.
        if ((step == 3) && (!isInjectionAnimStarted))
        {
            injection.transform.position = Input.mousePosition;
            injection.GetComponent<ScalingScript>().StopScaling();
        }

    }

    public void OnInjectionTouchUp()
    {
        if (step == 3)
        {
            injection.GetComponent<ScalingScript>().StartScaling();
        }
    }

    public void OnInjectionTouch()
    {
        if ((step == 3) && (!isInjectionAnimStarted))
        {
            HideArrowIndicator();
            ShowDefaultInjection();
        }
    }

    public void ShowDefaultInjection()
    {
        for (int i = 0; i < injectionframes.Length; i++)
        {
            injectionframes[i].SetActive(false);
        }
        injectionDefault.SetActive(true);
    }

    public void onInjectionTouchUp()
    {

    }

    /// <summary>
    /// Called by LegBumbColloiderHandler on contact; it only acts in step 3, and the isPlaying
    /// check stops the animation from restarting.
    /// </summary>
    public void StartInjectionAnimation()
    {
        if (step == 3)
        {

            if (!injection.animation.isPlaying)
            {
                injection.animation.Play();
                isInjectionAnimStarted = true;
                ArrowLegBumb.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the sparkle on the bump with its sound and a random voice line, then finishes the
    /// scene.
    /// </summary>
    public void Step4()
    {
        Sparkle.transform.position = legBump.transform.position;
        Sparkle.animation.Play();
        audioSource.PlayOneShot(SparkleSound);
        voiceSounds.PlayVoiceSound();
            SceneCompleted();
    }

    public void SceneCompleted()
    {
        // Puts the injection back at its start and shows the next button.
        injection.transform.localPosition = injectionInitialPosition;
        HideArrowIndicator();
        isSceneCompleted = true;
        NextButton.SetActive(true);
    }
}
