/*
 * Plays the dress-up scene through the console player: choosing items, dragging them onto the
 * character, ending with a camera flash and using the top menu. Each test starts through DressUp,
 * which opens character selection and then the dress-up scene for a given character. The printed
 * trace is checked in order with Printed. The menu test also covers leaving the scene with the
 * home button and with Escape.
 */
using static Player;
using Xunit;

public class DressUpTests
{
    /// <summary>
    /// The character number goes as an argument on the GoTo_DressupScene command, and the test's
    /// own commands follow after it.
    /// </summary>
    static string DressUp(int character, params string[] commands) =>
        Run(new[] { "CanvasInputHandler.GoTo_ChracterSelection", "CanvasInputHandler.GoTo_DressupScene " + character }.Concat(commands).ToArray());

    [Fact]
    public void ChosenItemsGoOnTheCharacter()
    {
        string output = DressUp(1, "show character", "CanvasInputHandler_GamePlay.OnOptionPressed 3", "show options_items_panels[0]", "show options_items_panels[2]",
            "show panels[0]", "CanvasInputHandler_GamePlay.SetOption3_Item 2", "show option3_item", "show SparkleAnim", "show nextButton", "show panels[0]",
            "GamePlayScript.CloseButtonPressed", "mouse 5 6", "GamePlayScript.OnOption1_Drag", "show option1_item", "mouse 7 8", "GamePlayScript.OnOption2_Drag",
            "show option2_item");
        // Option 3 hides options_items_panels[0] and shows [2]. SetOption3_Item 2 shows sprite
        // option3_items[1] at (220, 0, 0), with the sparkle in the same place. Each dragged item
        // lands at the last "mouse" position: 5 6 gives (5, 6, 0).
        Printed(output, "LoadLevel DressUpScene", "MoPub.requestInterstitialAd", "sprite characters[0]", "options_items_panels[0]: active False",
            "options_items_panels[2]: active True", "animation ShowOptionItemsContainer_Anim playing True", "SparkeSound",
            "option3_item: active True, position (220, 0, 0), scale (1, 1, 1), alpha 1, sprite option3_items[1]", "SparkleAnim: active True, position (220, 0, 0)",
            "playing True", "nextButton: active True", "animation HideOptionItemsContainer_Anim playing True", "clickSound",
            "option1_item: active True, position (5, 6, 0)", "option2_item: active True, position (7, 8, 0)");
        // Character 2 gives characters[1], one below the number passed in.
        Assert.Contains("sprite characters[1]", DressUp(2, "show character"));
    }

    [Fact]
    public void NextButtonEndsTheGameWithAFlash()
    {
        string output = DressUp(1, "wait 20", "show adon_icon", "CanvasInputHandler_GamePlay.OnNextButtonPressed", "show flashLayer", "show panelsToShowOnGameEnd[1]",
            "show PanelsToCloseOnGameEnd[0]", "wait 30", "show adon_icon", "wait 30", "show flashLayer", "CanvasInputHandler.OnReplayButtonClick");
        // "scale (1.1" is only a prefix, so it matches whatever value the pulsing icon has at that
        // moment. After the Next button the icon is back at scale (1, 1, 1). The flash shows at
        // alpha 0.95 and later hides. Replay then plays the click and loads CharacterSelection.
        Printed(output, "adon_icon: active True, position (150, 0, 0), scale (1.1", "clickSound\nMain Camera.PlayOneShot clickSound\nMain Camera.PlayOneShot camSound",
            "flashLayer: active True", "alpha 0.95", "panelsToShowOnGameEnd[1]: active True", "PanelsToCloseOnGameEnd[0]: active False",
            "adon_icon: active True, position (150, 0, 0), scale (1, 1, 1)", "flashLayer: active False", "clickSound\nLoadLevel CharacterSelection");
    }

    [Fact]
    public void TopMenuOpensClosesAndLeads()
    {
        string output = DressUp(1, "CanvasInputHandler_GamePlay.OnCamButtonPressed", "show TopMenuHandler", "CanvasInputHandler.OnMenuButtonPressed", "show TopMenuHandler",
            "CanvasInputHandler.OnMenuButtonPressed", "show TopMenuHandler", "CanvasInputHandler.OnMenuButtonPressed", "CanvasInputHandler_GamePlay.OnCamButtonPressed",
            "show TopMenuHandler", "show flashLayer", "CanvasInputHandler.OnMenuButtonPressed", "CanvasInputHandler_GamePlay.OnSoundButtonPressed", "show TopMenuHandler",
            "CanvasInputHandler_GamePlay.OnSoundButtonPressed", "CanvasInputHandler.OnMenuButtonPressed", "CanvasInputHandler_GamePlay.OnBackButtonPressed",
            "show TopMenuHandler", "show panels[0]", "CanvasInputHandler_GamePlay.OnHomeButtonPressed", "load DressUpScene", "key Escape");
        // A menu press shows the menu, and the next press hides it. The cam button also hides an
        // open menu and flashes. Two sound presses print Main Camera.Stop, then Main Camera.Play.
        // Back prints "Current step 1". Home loads MainMenu. Escape in DressUpScene loads
        // BoneReplacementScene.
        Printed(output, "camSound", "TopMenuHandler: active True, position (180, 0, 0), scale (1, 1, 1), alpha 1, sprite none, animation none",
            "Menu Button Pressed", "animation showMenu playing True", "animation hideMenu playing True", "Cam Button Pressed", "camSound",
            "animation hideMenu playing True", "flashLayer: active True", "Main Camera.Stop", "animation hideMenu playing True", "Main Camera.Play",
            "> CanvasInputHandler_GamePlay.OnBackButtonPressed\nMain Camera.PlayOneShot clickSound\nCurrent step 1", "animation hideMenu playing True",
            "panels[0]: active True", "Main Camera.PlayOneShot clickSound\nLoadLevel MainMenu", "> key Escape\nLoadLevel BoneReplacementScene");
    }
}
