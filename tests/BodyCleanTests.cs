/*
 * Drives the console player through Scene1, the body-cleaning scene, as a user would: each test
 * reaches it, sends UI events, pointer and trigger commands and frame waits, then checks what was
 * printed or the script's own fields. Run and Printed come from Player.
 */
using static Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BodyCleanTests
{
    /// <summary>
    /// Character 1 is chosen by calling the scenes' methods; the explicit load then goes through
    /// LoadLevel like a script's request.
    /// </summary>
    static readonly string[] ToScene1 = { "CanvasInputHandler.GoTo_ChracterSelection", "CharacterSelectionScene.SetCharacter 1", "load Scene1" };

    [Fact]
    public void SprayFadesTheFoamInWhileHeldAndItsEndStartsStep2()
    {
        // The foam's alpha stays at 0.268 across the spray's TouchUp and 30 idle frames, and grows
        // only once the spray is held again.
        string output = Run(ToScene1.Concat(new[] { "BodyCleanSceneScript.OnTowelIconClick", "show Towel", "BodyCleanSceneScript.OnSprayIconClick",
            "show Spray", "show sprayIcon", "show ArrowIndicators[0]", "mouse 10 10", "BodyCleanSceneScript.OnSpray_TouchDown", "BodyCleanSceneScript.OnSpray_Drag",
            "show Spray", "wait 29", "show BodyDirtCleaner", "BodyCleanSceneScript.OnSpray_TouchUp", "wait 30", "show BodyDirtCleaner",
            "BodyCleanSceneScript.OnSpray_TouchDown", "wait 30", "show BodyDirtCleaner", "wait 120", "show Spray", "show sprayIcon", "show ArrowIndicators[1]" }).ToArray());
        Printed(output, "LoadLevel Scene1", "Towel: active False", "ClickSound", "Spray: active True", "sprayIcon: active False", "ArrowIndicators[0]: active False",
            "SpraySound.Play", "Spray: active True, position (10, 30, 0)", "alpha 0.268", "SpraySound.Stop", "alpha 0.268", "SpraySound.Play", "alpha 0.464",
            "SparkleSound", "Spray: active False", "sprayIcon: active True", "ArrowIndicators[1]: active True");
    }

    [Fact]
    public void TowelOverTheBodyCleansItAndCompletesTheSceneOnce()
    {
        // wait 200 is more than the 180 frames that the 3 s SprayAnimation clip set up for Scene1
        // lasts at 1/60 s.
        string output = Run(ToScene1.Concat(new[] { "BodyCleanSceneScript.OnSprayIconClick", "BodyCleanSceneScript.OnSpray_TouchDown", "wait 200",
            "BodyCleanSceneScript.OnTowelIconClick", "show Towel", "show HandIndicator", "mouse 10 10", "BodyCleanSceneScript.OnTowel_Drag *10", "show BodyDirt",
            "enter Body Towel", "BodyCleanSceneScript.OnTowel_Drag *60", "show HandIndicator", "show BodyDirt", "show BodyDirtCleaner",
            "BodyCleanSceneScript.OnTowel_EndDrag", "wait 10", "show BodyDirt", "BodyCleanSceneScript.OnTowel_Drag", "exit Body Towel", "wait 10", "show BodyDirt",
            "enter Body Towel", "BodyCleanSceneScript.OnTowel_Drag *400", "show NextButton", "show BodyDirt", "show Towel", "show TowelIcon", "show sprayIcon",
            "key Escape" }).ToArray());
        Printed(output, "Towel: active True", "HandIndicator: active True", "TowelSound.Play", "BodyDirt: active True", "alpha 1,",
            "HandIndicator: active False", "BodyDirt: active True", "alpha 0.542", "BodyDirtCleaner", "alpha 0.454",
            "alpha 0.542", "alpha 0.536", "SparkleSound", "VoiceSoundsArray", "NextButton: active True", "BodyDirt: active True", "alpha 0,",
            "Towel: active False", "TowelIcon: active True", "sprayIcon: active True", "> key Escape\nLoadLevel CharacterSelection");
        // Two pieces mean the voice is printed once, though the towel is dragged for 400 more
        // frames.
        Assert.Equal(2, output.Split("VoiceSoundsArray").Length);
    }

    [Fact]
    public void FaceVariantCleansTheFaceAndGoesBackToScene1()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Sets the character straight in the in-memory PlayerPrefs instead of going through the
        // selection scene.
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_CHARACTER, 1);
        Program.Command("load Scene1");
        BodyCleanSceneScript scene = UnityEngine.Object.FindObjectOfType<BodyCleanSceneScript>();
        // The load has already run Awake and the first frame's Start with the default flags; only
        // later messages see the face branch.
        scene.cleanBody = false;
        scene.cleanFace = true;
        foreach (string command in new[] { "BodyCleanSceneScript.OnSprayIconClick", "mouse 1 1", "BodyCleanSceneScript.OnSpray_TouchDown", "wait 200",
            "BodyCleanSceneScript.OnTowelIconClick", "enter Body Towel", "BodyCleanSceneScript.OnTowel_Drag *400" }) Program.Command(command);
        Assert.True(scene.FaceDirt.GetComponent<Image>().color.a < 0.1f);
        Assert.True(scene.NextButton.activeSelf);
        Assert.Equal(0f, scene.BodyDirtCleaner.GetComponent<Image>().color.a);
        Program.Command("key Escape");
        // In this branch Escape loads Scene1 again, not CharacterSelection.
        Printed(output.ToString(), "Main Camera.PlayOneShot SparkleSound\nMain Camera.PlayOneShot VoiceSoundsArray", "> key Escape\nLoadLevel Scene1\n");
    }
}
