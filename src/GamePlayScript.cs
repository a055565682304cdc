/*
 * Runs the item-picking screen: on start it requests an interstitial ad, picks the character
 * sprite from a saved preference, shows the panel for currentStep and sets the play and feedback
 * buttons pulsing. An option icon press goes to ShowItems, which reveals that option's item panel
 * and plays the show animation on the current panel. Picking an item goes to SetOption_item, which
 * swaps that option's sprite, moves the sparkle onto it, shows the next button and plays the hide
 * animation. ShowNextPanel plays a camera flash and hands off to the GameEndScript on the same
 * object.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour
{

    public GameObject character;

    public GameObject option1_item;
    public GameObject option2_item;
    public GameObject option3_item;
    public GameObject option4_item;
    public GameObject option5_item;
    public GameObject option6_item;
    public GameObject option7_item;
    public GameObject option8_item;
    public GameObject option9_item;


    public Sprite[] characters;

    public GameObject[] options_items_panels;

    public Sprite[] option1_items;
    public Sprite[] option2_items;
    public Sprite[] option3_items;
    public Sprite[] option4_items;
    public Sprite[] option5_items;
    public Sprite[] option6_items;
    public Sprite[] option7_items;
    public Sprite[] option8_items;
    public Sprite[] option9_items;
    public Animation SparkleAnim;
    public AudioSource audioSource;
    public AudioClip SparkeSound;
    public AudioClip clickSound;
    public AudioClip camSound;
    public GameObject flashLayer;
    public AudioClip[] voiceSounds;

    GameEndScript gameEndScript;


    public GameObject[] panels;
    public GameObject playButton;
    public GameObject feedbackButton;
    public GameObject nextButton;
    public GameObject adon_icon;
    GameObject current_panel;
    /// <summary>
    /// One-based step number; SetCurrentPanel shows panels[currentStep - 1], so step 1 shows
    /// panels[0].
    /// </summary>
    int currentStep = 1;
    private ClickSoundHandler clickSoundHandler;
    /// <summary>
    /// SetOption_item adds one for each item picked.
    /// </summary>
    int itemsClickedCount;
    TopMenuHandler topMenuHandler;
    GameObject ItemsContainer;

    void Start()
    {
        // Starts loading an interstitial ad for the shared unit id as soon as this scene starts.
        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, string.Empty);
         // GameEndScript must sit on this same GameObject, or ShowNextPanel fails when it calls
         // OnGameEnd.
         gameEndScript = gameObject.GetComponent<GameEndScript>();
        clickSoundHandler = FindObjectOfType<ClickSoundHandler>();
        topMenuHandler = FindObjectOfType<TopMenuHandler>();
        InitializeCharacter();
        SetCurrentPanel();

        // With a pingPong loop the button scales toward 1.3 over 0.8 s, back again, and repeats
        // until stopped.
        iTween.ScaleTo(playButton, iTween.Hash(
             "x", 1.3f,
             "y", 1.3f,
            "easeType", iTween.EaseType.linear,
            "loopType", iTween.LoopType.pingPong,
            "time", 0.8f
           ));

        iTween.ScaleTo(feedbackButton, iTween.Hash(
               "x", 1.1f,
                "y", 1.1f,
               "easeType", iTween.EaseType.linear,
               "loopType", iTween.LoopType.pingPong,
               "time", 1.0f
              ));
    }

    void Update()
    {
        // Escape, which is also the Android back key, leaves for BoneReplacementScene; LoadLevel
        // by name needs that scene in the build.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("BoneReplacementScene");
        }

    }

    #region Player Preference Based Character Intialize

    public void InitializeCharacter()
    {
        // GetInt returns 0 for a missing key, so any value but 1, including a key never saved,
        // selects characters[1].
        if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_CHARACTER) == 1)
        {
            character.GetComponent<Image>().sprite = characters[0];
        }
        else
        {
            character.GetComponent<Image>().sprite = characters[1];
        }
    }
    #endregion

    #region Panel's Activation  LOGIC

    public void SetCurrentPanel()
    {
        // Every panel is switched off first so that only the chosen one is visible.
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetActive(false);
        }
        // currentStep must be between 1 and panels.Length, or this index throws.
        current_panel = panels[currentStep - 1];
        current_panel.SetActive(true);
    }
    #endregion


    #region PUBLIC discreationary functions

    /// <summary>
    /// optionNumber 1 to 9 selects the slot, and item_number is one-based into that slot's sprite
    /// array; for example (3, 2) puts option3_items[1] on option3_item. Any other optionNumber
    /// changes no sprite, but the steps after the checks still run, and the sparkle plays at its
    /// last position.
    /// </summary>
    public void SetOption_item(int optionNumber, int item_number)
    {

        if (optionNumber == 1)
        {
            option1_item.GetComponent<Image>().sprite = option1_items[item_number - 1];
            SparkleAnim.transform.position = option1_item.transform.position;
        }

        if (optionNumber == 2)
        {
            option2_item.GetComponent<Image>().sprite = option2_items[item_number - 1];
            SparkleAnim.transform.position = option2_item.transform.position;
        }
        if (optionNumber == 3)
        {
            option3_item.GetComponent<Image>().sprite = option3_items[item_number - 1];
            SparkleAnim.transform.position = option3_item.transform.position;
        }

        if (optionNumber == 4)
        {
            option4_item.GetComponent<Image>().sprite = option4_items[item_number - 1];
            SparkleAnim.transform.position = option4_item.transform.position;
        }

        if (optionNumber == 5)
        {
            option5_item.GetComponent<Image>().sprite = option5_items[item_number - 1];
            SparkleAnim.transform.position = option5_item.transform.position;
        }

        if (optionNumber == 6)
        {
            option6_item.GetComponent<Image>().sprite = option6_items[item_number - 1];
            SparkleAnim.transform.position = option6_item.transform.position;
        }

        if (optionNumber == 7)
        {
            option7_item.GetComponent<Image>().sprite = option7_items[item_number - 1];
            SparkleAnim.transform.position = option7_item.transform.position;
        }
        if (optionNumber == 8)
        {
            option8_item.GetComponent<Image>().sprite = option8_items[item_number - 1];
            SparkleAnim.transform.position = option8_item.transform.position;
        }

        if (optionNumber == 9)
        {
            option9_item.GetComponent<Image>().sprite = option9_items[item_number - 1];
            SparkleAnim.transform.position = option9_item.transform.position;
        }
        nextButton.SetActive(true);
        itemsClickedCount++;
        // Plays a random voice line about half of the time.
        PlayAudioSound();
        SparkleAnim.Play();
        audioSource.PlayOneShot(SparkeSound);
        // Uses the same hide animation as CloseButtonPressed, so the item list closes after each
        // pick.
        current_panel.GetComponent<Animation>().Play("HideOptionItemsContainer_Anim");

    }

    /// <summary>
    /// Does not change currentStep: it plays the flash, ends the game through GameEndScript and
    /// stops the add-on icon from pulsing.
    /// </summary>
    public void ShowNextPanel()
    {
        PlayCameraEffect();
        gameEndScript.OnGameEnd();
        adon_icon.GetComponent<ScalingScript>().StopScaling();
    }
    #endregion

    #region Buttons Event handuling
    public void ShowPreviousPanel()
    {
        // Closes the top menu first if it is open, even when there is no earlier step.
        topMenuHandler.HideMenuDirectCall();
        // On step 1 nothing changes except the log line.
        if (currentStep > 1)
        {
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].SetActive(false);
            }
            currentStep = currentStep - 1;
            SetCurrentPanel();
        }
        Debug.Log("Current step " + currentStep);
    }

    public void OnOptionIconPressed(int optionNumber)
    {
            ShowItems(optionNumber);
    }

    /// <summary>
    /// optionNumber is one-based, so option 1 shows options_items_panels[0]; all other item panels
    /// are hidden first.
    /// </summary>
    public void ShowItems(int optionNumber)
    {
        Debug.Log(optionNumber);
        for (int i = 0; i < options_items_panels.Length; i++)
        {
            options_items_panels[i].SetActive(false);
        }
        options_items_panels[optionNumber - 1].SetActive(true);
        current_panel.GetComponent<Animation>().Play("ShowOptionItemsContainer_Anim");
    }

    public void PlayClickSound()
    {
        audioSource.PlayOneShot(clickSound);
    }

    public void PlayCameraEffect()
    {
        clickSoundHandler.PlayClickSound();
        flashLayer.SetActive(true);
        audioSource.PlayOneShot(camSound);
    }

    public void PlayAudioSound()
    {
        // Random.Range with ints excludes the maximum: 0 to 999 holds 500 even values, so a voice
        // plays half of the time, and the second call always gives a valid index if the array is
        // not empty.
        if (Random.Range(0, 1000) % 2 == 0)
            audioSource.PlayOneShot(voiceSounds[Random.Range(0, voiceSounds.Length)]);
    }

    public void CloseButtonPressed()
    {
        clickSoundHandler.PlayClickSound();
        current_panel.GetComponent<Animation>().Play("HideOptionItemsContainer_Anim");
    }

    public void OnOption1_Drag()
    {
        // The screen-pixel pointer position goes straight into the world position, which follows
        // the pointer on a screen-space overlay canvas.
        option1_item.transform.position = Input.mousePosition;
    }

    public void OnOption2_Drag()
    {
        option2_item.transform.position = Input.mousePosition;
    }

    #endregion
}
