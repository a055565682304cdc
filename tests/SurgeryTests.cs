/*
 * Plays leg surgery and bone replacement through the console player after picking character 1 and
 * loading the scene directly. Leg surgery runs in steps, each shown by arrow indicators: holding
 * the spray fills a progress bar, the cotton wipes the dirt and cream layers, and the injection
 * into the leg bump ends the surgery. SprayFull and CottonWiped replay earlier steps so later
 * tests can begin at step 2 or 3. Bone replacement repeats the spray bar, then fixes the bone with
 * its icon.
 */
using static Player;
using Xunit;

public class SurgeryTests
{
    static string Surgery(params string[] commands) =>
        Run(new[] { "CanvasInputHandler.GoTo_ChracterSelection", "CharacterSelectionScene.SetCharacter 1", "load LegSurgeryScene" }.Concat(commands).ToArray());

    /// <summary>
    /// A single hold of 400 is well beyond the 300 in total that the first test needs to fill the
    /// bar.
    /// </summary>
    static readonly string[] SprayFull = { "mouse 30 40", "LegSurgeryScript.OnSprayTouch", "wait 400" };
    /// <summary>
    /// Touches the cotton and sends 400 drag commands in one line.
    /// </summary>
    static readonly string[] CottonWiped = { "LegSurgeryScript.OnCottonTouch", "LegSurgeryScript.OnCottonDrag *400" };

    [Fact]
    public void HeldSprayFillsTheBarAndAFullBarStartsStep2()
    {
        string output = Surgery("show cotton", "wait 20", "show cotton", "mouse 30 40", "LegSurgeryScript.OnSprayTouch", "show progress", "show progressBar",
            "show ArrowIndicators[0]", "LegSurgeryScript.OnSprayDrag", "show spray", "wait 100", "show progressBar", "show creameLayer",
            "LegSurgeryScript.OnSprayTouchUp", "wait 20", "show progressBar", "LegSurgeryScript.OnSprayTouch", "wait 200", "show progress",
            "show ArrowIndicators[1]", "show handIndicator", "show spray", "wait 20", "show cotton");
        // Before step 2 the cotton sits still at (90, 0, 0), scale 1, and afterwards it pulses to
        // 1.14. After 100 of spraying, the bar's y scale and the cream alpha are both 0.34. The
        // bar stays at 0.34 while the spray is released, so progress adds up across holds. When
        // the bar fills, the spray goes back to (80, 0, 0) and its animation stops.
        Printed(output, "cotton: active True, position (90, 0, 0), scale (1, 1, 1)", "cotton: active True, position (90, 0, 0), scale (1, 1, 1)",
            "spraySound.Play", "progress: active True", "progressBar: active True", "scale (1, 0, 0)", "ArrowIndicators[0]: active False",
            "spray: active True, position (30, 40, 0), scale (1, 1, 1)", "animation spray playing True", "scale (1, 0.34, 0)", "creameLayer", "alpha 0.34",
            "spraySound.Stop", "scale (1, 0.34, 0)", "spraySound.Play", "spraySound.Stop", "progress: active False", "ArrowIndicators[1]: active True",
            "handIndicator: active True", "spray: active True, position (80, 0, 0)", "playing False", "cotton: active True, position (90, 0, 0), scale (1.14, 1.14, 1)");
    }

    [Fact]
    public void CottonWipesBothLayersAndStartsStep3()
    {
        string output = Surgery(SprayFull.Concat(new[] { "mouse 5 5", "LegSurgeryScript.OnInjectionDrag", "show injection", "LegSurgeryScript.OnCottonTouch",
            "show handIndicator", "show ArrowIndicators[1]", "LegSurgeryScript.OnCottonDrag *20", "show cotton", "LegSurgeryScript.OnCottonDrag *400",
            "show dirtLayer", "show creameLayer", "show cotton", "show ArrowIndicators[2]", "show ArrowLegBumb", "wait 20", "show injection" }).ToArray());
        // Dragging the injection before step 3 leaves it at (100, 0, 0) instead of following the
        // mouse to 5 5. "alpha -0.0" is a prefix match for a fully wiped layer. After the wipe,
        // the cotton goes back to (90, 0, 0).
        Printed(output, "injection: active True, position (100, 0, 0)", "handIndicator: active False", "ArrowIndicators[1]: active False",
            "cottonsound.Play", "cotton: active True, position (5, 5, 0), scale (1, 1, 1)", "cottonsound.Stop", "dirtLayer", "alpha -0.0", "creameLayer", "alpha -0.0",
            "cotton: active True, position (90, 0, 0)", "ArrowIndicators[2]: active True", "ArrowLegBumb: active True", "injection: active True", "scale (1.");
    }

    [Fact]
    public void InjectionIntoTheBumpEndsTheSurgery()
    {
        string output = Surgery(SprayFull.Concat(CottonWiped).Concat(new[] { "LegSurgeryScript.OnInjectionTouch", "show injectionDefault", "mouse 70 80",
            "LegSurgeryScript.OnInjectionDrag", "show injection", "enter legBump injection", "show ArrowLegBumb", "mouse 90 90", "LegSurgeryScript.OnInjectionDrag",
            "wait 30", "show injection", "show legBump", "wait 40", "show Sparkle", "show NextButton", "show injection", "CanvasInputHandler.Goto_BoneReplacement_Scene",
            "load LegSurgeryScene", "key Escape" }).ToArray());
        // Once the injection enters the bump, it stays at (70, 80, 0) even after the mouse moves
        // to 90 90, and the injection animation plays. After 30 the bump alpha is 0.867. After 40
        // more the sparkle, voice and Next button appear and the injection returns to (100, 0, 0).
        // Escape from leg surgery loads CheckupScene.
        Printed(output, "injectionDefault: active True", "injection: active True, position (70, 80, 0)", "ArrowLegBumb: active False",
            "injection: active True, position (70, 80, 0)", "animation InjectionAnimation playing True", "legBump", "alpha 0.867",
            "SparkleSound", "VoiceSoundsArray", "Sparkle: active True, position (110, 0, 0)", "playing True", "NextButton: active True",
            "injection: active True, position (100, 0, 0)", "clickSound\nLoadLevel BoneReplacementScene", "> key Escape\nLoadLevel CheckupScene");
    }

    [Fact]
    public void BoneReplacementSpraysThenFixesTheBone()
    {
        string output = Run("CanvasInputHandler.GoTo_ChracterSelection", "CharacterSelectionScene.SetCharacter 1", "load BoneReplacementScene", "show ArrowIndicators[0]",
            "mouse 30 40", "BoneReplacementScript.OnSprayTouch", "BoneReplacementScript.OnSprayDrag", "wait 100", "show progressBar", "BoneReplacementScript.OnSprayTouchUp",
            "wait 10", "show progressBar", "BoneReplacementScript.OnSprayTouch", "wait 200", "show progress", "show ArrowIndicators[1]",
            "BoneReplacementScript.OnSprayDrag", "wait 1", "show spray", "BoneReplacementScript.OnBoneIconClick", "show bone", "show Sparkle", "show NextButton",
            "show ArrowIndicators[1]", "CanvasInputHandler.Goto_Adon_Scene", "load BoneReplacementScene", "key Escape");
        // The bar again reads 0.34 after 100 and holds through release. A full bar sends the spray
        // to (50, 0, 0). The bone icon swaps in boneFixedSprite and shows the sparkle at the
        // bone's (90, 0, 0). Escape from bone replacement loads LegSurgeryScene.
        Printed(output, "ArrowIndicators[0]: active True", "spraySound.Play", "scale (1, 0.34, 0)", "spraySound.Stop", "scale (1, 0.34, 0)", "spraySound.Play",
            "progress: active False", "ArrowIndicators[1]: active True", "spray: active True, position (50, 0, 0)", "SparkleSound", "VoiceSoundsArray",
            "bone: active True, position (90, 0, 0), scale (1, 1, 1), alpha 1, sprite boneFixedSprite", "Sparkle: active True, position (90, 0, 0)", "playing True",
            "NextButton: active True", "ArrowIndicators[1]: active False", "clickSound\nLoadLevel Adon Scene", "> key Escape\nLoadLevel LegSurgeryScene");
    }
}
