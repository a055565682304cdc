/*
 * Runs a bone repair scene in two steps. In step 1, holding and dragging the spray fills a
 * progress bar, and once the bar is full Step2 stops the spray and moves the arrow hint on. In
 * step 2 the spray is held at its starting place and clicking the bone icon swaps in the fixed
 * bone sprite and completes the scene. ArrowIndicators is indexed by step minus one, so it needs
 * at least as many entries as there are steps.
 */
using UnityEngine;
using UnityEngine.UI;
public class BoneReplacementScript : MonoBehaviour {
	public AudioSource audioSource;
	public AudioSource spraySound;
	public AudioClip ClickSound;
	public AudioClip SparkleSound;

	public GameObject bone;
	public Sprite boneFixedSprite;
	public GameObject Sparkle;

	public VoiceSounds voiceSounds;
	
	public GameObject NextButton;
	
	public GameObject[] ArrowIndicators;

	// sprays movement
	Vector3 sprayInitialPosition;
	public GameObject spray;
	public GameObject spray_default;

	public GameObject[] sprayframes;
	
	public GameObject progress;
	public GameObject progressBar;
	
	[HideInInspector]
	public int step;
	[HideInInspector]
	bool isSceneCompleted = false;
	
	bool isShowProgress = false;
	bool updateProgressbar = false;


	// Use this for initialization
	void Start () {
		step = 1;
		SetArrowIndicator ();
	}

	/// <summary>
	/// Awake runs before Start and before any drag, so this records the spray's untouched layout
	/// position.
	/// </summary>
	public void Awake(){
		InitializePositions ();
	}

	public void InitializePositions(){
		sprayInitialPosition = spray.GetComponent<RectTransform> ().localPosition;
	}
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("LegSurgeryScene");
		}
	}

	void FixedUpdate(){
		// The bar grows at 0.2 per second of held spray, so it fills in about 5 seconds. With a
		// fixed step of 0.02 s each tick adds 0.004, which takes 250 ticks. Releasing the spray
		// pauses the growth but keeps the bar at its current length.
		if (step == 1 && updateProgressbar) {
			progressBar.transform.localScale += (new Vector3 (0, 0.2f*Time.deltaTime, 0));
			// Rewrites x as 1 and z as 0 after the additive step, which touches only y, because
			// ShowProgress starts the scale at all zeros.
			progressBar.transform.localScale = new Vector3 (1, progressBar.transform.localScale.y, 0);

			if (progressBar.transform.localScale.y >= 1) {
				Step2();
			}
		}

		if (step == 2) {
			// Snaps the spray back to its recorded place on every tick of step 2, so it cannot be
			// dragged away.
			spray.GetComponent<RectTransform> ().localPosition = sprayInitialPosition;
		}
	}

	void HideArrowIndicator(){
		for (int i = 0; i<ArrowIndicators.Length; i++) {
			ArrowIndicators[i].SetActive(false);
		}
	}

	void SetArrowIndicator(){
		for (int i = 0; i<ArrowIndicators.Length; i++) {
			ArrowIndicators[i].SetActive(false);
		}

		// Leaves only the hint for the current step visible, so step must be between 1 and the
		// array length.
		ArrowIndicators[step-1].SetActive(true);
	}

	public void OnSprayTouchUp(){
		if (step == 1) {
			spraySound.Stop ();
			updateProgressbar = false;
			StopSprayAnimation();
			spray.GetComponent<ScalingScript>().StartScaling();
		}
	}

	public void OnSprayTouch(){
		// On the first touch only, the progress bar is shown and reset to zero, and all hints are
		// hidden.
		if (!isShowProgress && step == 1) {
			ShowProgress ();
			isShowProgress = true;
			HideArrowIndicator ();
		}

		if (step == 1) {
			if( !spray.animation.isPlaying){
				spray.animation.Play();
			}
			
			if( !spraySound.isPlaying){
				spraySound.Play();
			}
		        
			updateProgressbar = true;
		}
	}



	public void OnSprayDrag(){
				
		if (step == 1) {
			spray.GetComponent<ScalingScript>().StopScaling();

			if( !spraySound.isPlaying){
				spraySound.Play();
			}

			spray.transform.position = Input.mousePosition;
		}
		
	}

	public void ShowProgress(){
		progress.SetActive (true);
		progressBar.transform.localScale = new Vector3 (0, 0, 0);
	}

	public void Step2(){
		step = 2;
		StopSprayAnimation ();
		spraySound.Stop ();
		progress.SetActive (false);
		SetArrowIndicator ();
	}

	/// <summary>
	/// Turns off every spray frame and shows only the first one, so the spray rests on its first
	/// image. The array needs at least one entry.
	/// </summary>
	public void StopSprayAnimation(){
		for (int i = 0; i<sprayframes.Length; i++) {
			sprayframes[i].SetActive(false);
		}

		sprayframes [0].SetActive (true);
		spray.animation.Stop ();
	}

	public void OnBoneIconClick(){
		bone.GetComponent<Image> ().sprite = boneFixedSprite;
		audioSource.PlayOneShot (SparkleSound);
		voiceSounds.PlayVoiceSound ();
		SceneCompleted ();
		// The sparkle is moved onto the bone before it plays.
		Sparkle.transform.position = bone.transform.position;
		Sparkle.animation.Play ();
	}

	public void SceneCompleted(){
		HideArrowIndicator ();
		isSceneCompleted = true;
		NextButton.SetActive (true);
	}
}
