/*
 * Drives the checkup scene through the console player, after choosing a character, and checks the
 * printed trace with Printed, which finds each expected text only after the end of the one before
 * it. The first test clicks the tools out of order, drags the stethoscope and holds it until the
 * scene finishes. The second test checks the scene's two ways out: a button that loads leg surgery
 * and Escape, which goes back to character selection.
 */
using static Player;
using Xunit;

public class CheckupTests
{
    /// <summary>
    /// Shared start for both tests. It opens selection, picks character 2, then waits 60 so the
    /// selection can load CheckupScene, as the first test's "LoadLevel CheckupScene" expectation
    /// shows.
    /// </summary>
    static readonly string[] ToCheckup = { "CanvasInputHandler.GoTo_ChracterSelection", "CharacterSelectionScene.SetCharacter 2", "wait 60" };

    [Fact]
    public void CheckupShowsTheChosenCharacterAndHealsItWhenHeldLongEnough()
    {
        string output = Run(ToCheckup.Concat(new[] { "show character", "BodyCheckupSceneScript.OnSthetoscopeIconClick", "show Sthetoscope",
            "BodyCheckupSceneScript.OnThermometerIconClick", "show thermometerIcon", "show ArrowIndicators[0]", "show Thermometer", "show ArrowIndicators[1]",
            "BodyCheckupSceneScript.OnSthetoscopeIconClick", "show Sthetoscope", "show HeartMeter",
            "mouse 40 50", "BodyCheckupSceneScript.OnSthetoscope_TouchDown", "BodyCheckupSceneScript.OnSthetoscope_Drag", "show Sthetoscope", "show Main Camera",
            "wait 100", "BodyCheckupSceneScript.OnSthetoscope_TouchUp", "show Main Camera", "show HeartMeterDefault", "wait 60", "show BodyCheckupSceneScript",
            "BodyCheckupSceneScript.OnSthetoscope_TouchDown", "wait 90", "show NextButton", "show sadFace", "show Sthetoscope", "show HeartMeter",
            "show Thermometer", "show thermometerIcon", "show SthetoscopeIcon", "show Main Camera" }).ToArray());
        // Character 2 shows characterSprites[1]. A stethoscope click before the thermometer step
        // prints nothing and leaves it inactive, so the click and show echoes must be adjacent.
        // Music volume drops to 0 while the stethoscope is held and returns to 1 on release. The
        // trailing "\n" keeps "volume 1" from matching a longer number. A hold of 90 ends the
        // checkup: Next appears, the tools hide and both icons return.
        Printed(output, "LoadLevel CheckupScene", "sprite characterSprites[1]",
            "> BodyCheckupSceneScript.OnSthetoscopeIconClick\n> show Sthetoscope\nSthetoscope: active False",
            "ClickSound", "SparkleSound", "thermometerIcon: active False", "ArrowIndicators[0]: active False", "Thermometer: active True", "ArrowIndicators[1]: active True",
            "ClickSound", "SparkleSound", "Sthetoscope: active True", "HeartMeter: active True",
            "HeatBeatSound.Play", "Sthetoscope: active True, position (40, 50, 0)", "volume 0\n",
            "HeatBeatSound.Stop", "volume 1\n", "HeartMeterDefault: active True", "animation CheckupAnimation playing True time 1.7,",
            "HeatBeatSound.Play", "Main Camera.PlayOneShot VoiceSoundsArray", "HeatBeatSound.Stop", "SparkleSound",
            "NextButton: active True", "sadFace: active False", "Sthetoscope: active False", "HeartMeter: active False", "Thermometer: active False",
            "thermometerIcon: active True", "SthetoscopeIcon: active True", "volume 1\n");
    }

    [Fact]
    public void CheckupGoesBackToSelectionAndOnToLegSurgery()
    {
        // After "load CheckupScene" reloads the scene, Escape goes back to CharacterSelection.
        Printed(Run(ToCheckup.Concat(new[] { "CanvasInputHandler.Goto_LegSurgery_Scene", "load CheckupScene", "key Escape" }).ToArray()),
            "clickSound\nLoadLevel LegSurgeryScene", "> key Escape\nLoadLevel CharacterSelection");
    }
}
