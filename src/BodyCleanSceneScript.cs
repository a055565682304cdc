/*
 * Runs a cleaning scene that works on either the body dirt or the face dirt, chosen by the
 * cleanBody and cleanFace flags. In step 1 the spray icon brings out the spray, and holding the
 * spray fades in a cleaner overlay each frame. StartStep2 then puts the spray away and moves to
 * step 2, where the towel icon brings out the towel. While the towel is dragged over the
 * character, CleanDirt fades both the overlay and the dirt, and LateUpdate completes the scene
 * once the dirt is almost transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BodyCleanSceneScript : MonoBehaviour {

	public AudioSource audioSource;
	public AudioSource TowelSound;
	public AudioSource SpraySound;
	public AudioClip SparkleSound;
	public AudioClip ClickSound;

	public GameObject Towel;
	public GameObject Spray;
	public GameObject Sparkle;

	public VoiceSounds voiceSounds;

	public GameObject NextButton;

	// face or body
	public bool cleanBody = true;

	public GameObject BodyDirt;
	public GameObject FaceDirt;

	public GameObject BodyDirtCleaner;
	public GameObject FaceDirtCleaner;

	public GameObject HandIndicator;

	public GameObject[] ArrowIndicators;

	public GameObject sprayIcon;
	public GameObject TowelIcon;

	[HideInInspector]
	public int step;
	[HideInInspector]
	bool isSceneCompleted = false;
	[HideInInspector]
	public bool isTowelRubbing = false;
	[HideInInspector]
	public bool isTowelDragging = false;
	public bool cleanFace = false;

	bool isSpraying = false;

	// Use this for initialization
	void Start () {
		// The flow starts at step 1, which is the only value OnSprayIconClick accepts.
		step = 1;
		ArrowIndicators [0].SetActive (true);
		
		Debug.Log ("start " + step);
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			// Each flag is checked on its own, so the scene Escape returns to depends on which
			// kind of cleaning is active.
			if(cleanBody){
				Application.LoadLevel("CharacterSelection");
			}

			if(cleanFace){
				Application.LoadLevel("Scene1");
			}
		}
	}

	void LateUpdate(){
		if (isSpraying) {
			ShowCleaner ();
		}

		// Dirt is removed only while the button is held, the towel is being dragged and it touches
		// the body, so neither holding it still over the body nor dragging it elsewhere cleans
		// anything.
		if (Input.GetMouseButton (0)) {
			if (isTowelRubbing && isTowelDragging) {
				HandIndicator.SetActive (false);
				CleanDirt();
			}
		}

		if (cleanBody) {
			// Lerp never reaches exactly 0, so completion uses a 0.1 threshold, and
			// isSceneCompleted keeps SceneCompleted from running again on later frames.
			if (BodyDirt.GetComponent<Image> ().color.a < 0.1f) {
				if(!isSceneCompleted){
					SceneCompleted();
				}
			}
		}

		if (cleanFace) {
			if (FaceDirt.GetComponent<Image> ().color.a < 0.1f) {
				if(!isSceneCompleted){
					SceneCompleted();
				}
			}
		}
	}

	/// <summary>
	/// Each call moves the alpha a fraction Time.deltaTime*0.6 of the way to 0. At 60 fps that is
	/// about 0.01, so the alpha goes 1 → 0.99 → 0.98 and so on, and it drops below 0.1 after about
	/// 230 frames, or roughly 3.8 seconds of rubbing. The RGB channels are set to white each time.
	/// </summary>
	public void CleanDirt(){
		if (cleanBody) {
			BodyDirtCleaner.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (BodyDirtCleaner.GetComponent<Image> ().color.a,  0, Time.deltaTime*0.6f));
			BodyDirt.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (BodyDirt.GetComponent<Image> ().color.a,  0, Time.deltaTime*0.6f));
		}

		if (cleanFace) {
			FaceDirtCleaner.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (FaceDirtCleaner.GetComponent<Image> ().color.a, 0, Time.deltaTime*0.6f));
			FaceDirt.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (FaceDirt.GetComponent<Image> ().color.a, 0, Time.deltaTime*0.6f));
		}
	}

	/// <summary>
	/// Uses the same per-frame easing as CleanDirt, only towards an alpha of 1.
	/// </summary>
	public void ShowCleaner(){
		if(cleanBody){
			BodyDirtCleaner.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (BodyDirtCleaner.GetComponent<Image> ().color.a, 1, Time.deltaTime*0.6f));
		}
		
		if(cleanFace){
			FaceDirtCleaner.GetComponent<Image> ().color = new Color (1, 1, 1, Mathf.Lerp (FaceDirtCleaner.GetComponent<Image> ().color.a, 1, Time.deltaTime*0.6f));
		}
	}

	public void SceneCompleted(){
		PlaySparkle ();
		// Only the body dirt alpha is forced to 0 here.
		BodyDirt.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
		isSceneCompleted = true;
		NextButton.SetActive (true);
		voiceSounds.PlayVoiceSound ();
		Towel.SetActive (false);
		TowelIcon.SetActive (true);
		sprayIcon.SetActive (true);
	}

	public void OnSprayIconClick(){
		// The spray icon works only in step 1, where Start puts the scene.
		if(step == 1){
			sprayIcon.SetActive(false);
			ArrowIndicators[0].SetActive(false);
			Spray.SetActive (true);
			audioSource.PlayOneShot(ClickSound);
		}
	}

	public void OnTowelIconClick(){

		// Step 2 is reached only through StartStep2. This click raises it to 3, so later clicks on
		// the towel icon do nothing.
		if (step == 2) {
			step++;
			TowelIcon.SetActive(false);
			ArrowIndicators[1].SetActive(false);
			HandIndicator.SetActive(true);
			Towel.SetActive (true);
			audioSource.PlayOneShot(ClickSound);
		}
	}

	public void OnSpray_TouchDown(){
		// A paused clip with speed 0 still counts as playing, so it is started only once; the foam
		// fades in on every touch down.
		isSpraying = true;
		if (!animation.isPlaying) {
						animation.Play ("SprayAnimation");
				}

		animation ["SprayAnimation"].speed = 1;
		if (!SpraySound.audio.isPlaying) {
			SpraySound.audio.Play ();
			Spray.animation.Stop();
		}
	}

	public void OnSpray_TouchUp(){
		// Speed 0 pauses the spray clip, so the next touch down resumes it without restarting it.
		animation ["SprayAnimation"].speed = 0;
		SpraySound.audio.Stop ();
		isSpraying = false;
		Spray.animation.Play ();
	}



	public void OnSpray_Drag(){
		if (Input.GetMouseButton (0)) {
			Vector3 pos = Input.mousePosition;
			// The spray is drawn 20 pixels above the pointer.
			pos = new Vector3(pos.x, pos.y + 20, pos.z);
			Spray.transform.position = pos;
		}
	}

	public void OnTowel_Drag(){
		Towel.animation.Stop ();
		// The rubbing sound starts only if it is not already playing, and it keeps going after the
		// drag ends.
		if (!TowelSound.audio.isPlaying) {
			TowelSound.audio.Play();
		}
		isTowelDragging = true;
		if (Input.GetMouseButton (0)) {
			Towel.transform.position = Input.mousePosition;
		} 
	}

	public void OnTowel_EndDrag(){
		Towel.animation.Play ();
		isTowelDragging = false;
	}

	/// <summary>
	/// Ends the spray phase by hiding the spray, stopping its sound, clearing isSpraying so the
	/// overlay stops fading in, and raising step from 1 to 2.
	/// </summary>
	public void StartStep2(){

		PlaySparkle ();
		sprayIcon.SetActive (true);
		isSpraying = false;
		if (SpraySound.audio.isPlaying) {
			SpraySound.audio.Stop();
		}
		step ++;
		ArrowIndicators [1].SetActive (true);
		Spray.SetActive (false);
	}

	public void PlaySparkle(){
		Sparkle.GetComponent<Animation> ().Play ();
		audioSource.PlayOneShot (SparkleSound);
	}
}
