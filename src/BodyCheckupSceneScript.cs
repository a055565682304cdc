/*
 * Runs a checkup scene in which the player first takes the thermometer and then the stethoscope,
 * with the shared step counter deciding which icon click is accepted. Each accepted click hides
 * its icon, moves the arrow hint forward, shows the tool and plays a sparkle. Pressing the
 * stethoscope plays the checkup animation and the heartbeat while the main audio source is muted,
 * and releasing it pauses the animation and restores the volume. SceneCompleted puts the icons
 * back, hides the tools and shows the Next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BodyCheckupSceneScript : MonoBehaviour {

	public AudioSource audioSource;
	public AudioSource HeatBeatSound;
	public AudioClip ClickSound;
	public AudioClip SparkleSound;

	public GameObject HeartMeter;
	public GameObject HeartMeterDefault;

	public GameObject Thermometer;
	public GameObject Sthetoscope;
	public GameObject Sparkle;

	public VoiceSounds voiceSounds;

	public GameObject NextButton;

	public GameObject[] ArrowIndicators;

	public GameObject thermometerIcon;
	public GameObject SthetoscopeIcon;

	[HideInInspector]
	public int step;
	[HideInInspector]
	bool isSceneCompleted = false;

	/// <summary>
	/// Found in Start, so SceneCompleted must not run before Start or HideSadFace is called on
	/// null.
	/// </summary>
	CharacterSettings characterSettings;

	bool isChecking = false;

	// Use this for initialization
	void Start () {
		characterSettings = FindObjectOfType<CharacterSettings> ();
		ArrowIndicators [0].SetActive (true);
		
		Debug.Log ("start " + step);
		Debug.Log ("Width " + (Sthetoscope.GetComponent<RectTransform>().rect.width/4));
	}

	// Update is called once per frame
	void Update () {
		// Escape leaves the checkup and loads the character selection scene.
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("CharacterSelection");
		}
	}

	void LateUpdate(){

	}

	/// <summary>
	/// Stops the heartbeat and sets the main volume back to 1, because a touch still held when this
	/// runs has left the volume at 0.
	/// </summary>
	public void SceneCompleted(){
		isSceneCompleted = true;
		NextButton.SetActive (true);
		voiceSounds.PlayVoiceSound ();
		Sthetoscope.SetActive (false);
		HeatBeatSound.audio.Stop ();
		audioSource.volume = 1;
		characterSettings.HideSadFace ();
		PlaySparkle ();
		SthetoscopeIcon.SetActive (true);
		thermometerIcon.SetActive (true);

		HeartMeter.SetActive (false);
		Thermometer.SetActive (false);
	}

	public void PlaySparkle(){
		Sparkle.GetComponent<Animation> ().Play ();
		audioSource.PlayOneShot (SparkleSound);
	}

	/// <summary>
	/// The counter is raised before the check and on every call, so only a click made while step is
	/// 0 passes: 0 becomes 1, the branch runs, and the second increment leaves 2, which is the
	/// value OnSthetoscopeIconClick waits for.
	/// </summary>
	public void OnThermometerIconClick(){
		step++;
		if (step == 1) {
			thermometerIcon.SetActive(false);
			audioSource.PlayOneShot(ClickSound);
			ArrowIndicators[0].SetActive(false);
			Thermometer.SetActive(true);
			ArrowIndicators[1].SetActive(true);
			step++;
			PlaySparkle();
		}
	}

	public void OnSthetoscopeIconClick(){

		// Accepted only after the thermometer click has set step to 2; it then moves to 3, so
		// repeat clicks do nothing.
		if (step == 2) {
			SthetoscopeIcon.SetActive(false);
			audioSource.PlayOneShot(ClickSound);
			step++;
			ArrowIndicators[1].SetActive(false);
			Sthetoscope.SetActive(true);
			HeartMeter.SetActive(true);

			PlaySparkle();
		}
	}

	/// <summary>
	/// The clip is started only once, and later touches set its speed back to 1 to resume it from
	/// where OnSthetoscope_TouchUp paused it.
	/// </summary>
	public void OnSthetoscope_TouchDown(){
		if( !animation.isPlaying){
			animation.Play("CheckupAnimation");
		}

		Sthetoscope.animation.Stop();
		isChecking = true;
		animation ["CheckupAnimation"].speed = 1;

		HeartMeterDefault.SetActive (false);
		
		// The main source is muted only when the heartbeat is newly started, so the heartbeat can
		// be heard on its own.
		if (!HeatBeatSound.audio.isPlaying) {
			HeatBeatSound.audio.Play();
			audioSource.volume = 0;
		}
	}

	public void OnSthetoscope_TouchUp(){
		Sthetoscope.animation.Play();
		// Speed 0 pauses the checkup clip at its current frame instead of rewinding it.
		animation ["CheckupAnimation"].speed = 0;
		
		HeatBeatSound.audio.Stop ();
		isChecking = false;
		HeartMeterDefault.SetActive (true);
		audioSource.volume = 1;
	}

	public void OnSthetoscope_Drag(){
		// Moves the stethoscope to the pointer only while the primary mouse button or touch is
		// held.
		if (Input.GetMouseButton (0)) {

			Sthetoscope.transform.position = Input.mousePosition;
		}
	}
}
