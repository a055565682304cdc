/*
 * Exercises the main menu, character selection, background music and the console player's own
 * command handling. Each test feeds a command list to Run and checks the output in order with
 * Printed, sometimes with plain asserts as well. The error test shows that an unknown command,
 * member or scene prints an error line and play continues.
 */
using static Player;
using Xunit;

// Main menu, character selection, music and the player's own error paths.
public class MenuTests
{
    [Fact]
    public void MainMenuShowsAdsPulsesItsButtonsAndQuitsOnBack()
    {
        string output = Run("wait 48", "show playButton", "wait 12", "show feedbackButton", "wait 36", "show playButton",
            "CanvasInputHandler.GoTo_ChracterSelection", "CanvasInputHandler.GoTo_MainMenu", "key Escape", "show playButton");
        // Button pulses are read at set waits: playButton at scale 1.3 after 48, feedbackButton at
        // 1.1 twelve later, and playButton back at 1 after 36 more. The second MainMenu load shows
        // the banner and requests the ad again.
        Printed(output, "MoPub.createBanner", "MoPub.showBanner True", "MoPub.requestInterstitialAd",
            "> show playButton\nplayButton", "scale (1.3, 1.3, 1)", "> show feedbackButton\nfeedbackButton", "scale (1.1, 1.1, 1)",
            "> show playButton\nplayButton", "scale (1, 1, 1)", "LoadLevel MainMenu", "MoPub.showBanner True", "MoPub.requestInterstitialAd",
            "> key Escape\nQuit\n");
        // Split returns one more piece than there are matches, so a length of 2 means the banner
        // is created once, even though the menu loaded twice.
        Assert.Equal(2, output.Split("MoPub.createBanner").Length);
        // Quit must be the last output, so the final "show playButton" after Escape prints
        // nothing.
        Assert.EndsWith("Quit\n", output);
    }

    [Fact]
    public void MenuButtonsOpenTheStoreAndLoadTheirScenesWithTheClick()
    {
        string output = Run("CanvasInputHandler.OnFeedbackButtonClick", "CanvasInputHandler.PlayClickSound", "CanvasInputHandler.OnReplayButtonClick",
            "CanvasInputHandler.Goto_LegSurgery_Scene", "CanvasInputHandler.Goto_BoneReplacement_Scene", "CanvasInputHandler.Goto_Adon_Scene", "CanvasInputHandler.GoTo_MainMenu");
        // Each navigation button plays clickSound before its LoadLevel. PlayClickSound plays the
        // click alone.
        Printed(output, "clickSound\nOpenURL https://play.google.com/store/apps/details?id=com.belnevoapps.legsurgery\n",
            "> CanvasInputHandler.PlayClickSound\nMain Camera.PlayOneShot clickSound\n", "clickSound\nLoadLevel CharacterSelection",
            "clickSound\nLoadLevel LegSurgeryScene", "clickSound\nLoadLevel BoneReplacementScene", "clickSound\nLoadLevel Adon Scene", "clickSound\nLoadLevel MainMenu");
    }

    [Fact]
    public void MusicKeepsOneTrackAndGoesOnWhereTheLastSceneLeftIt()
    {
        string output = Run("wait 60", "CanvasInputHandler.GoTo_ChracterSelection", "show Main Camera");
        // Takes the name after the first "Main Camera.Play ". The trailing space skips
        // "PlayOneShot" lines, so the test doesn't depend on which track is picked.
        string track = output.Split("Main Camera.Play ")[1].Split('\n')[0];
        // After the scene change, the same track is played again and is already at time 1.03, not
        // restarted.
        Printed(output, "LoadLevel CharacterSelection\nMain Camera.Play " + track + "\n", "audio " + track + " playing True time 1.03 volume 1");
    }

    [Fact]
    public void CharacterSelectionStoresTheCharacterAndGoesBackToCheckup()
    {
        string output = Run("CanvasInputHandler.GoTo_ChracterSelection", "CharacterSelectionScene.SetCharacter 7", "wait 60", "show character",
            "key Escape", "CharacterSelectionScene.SetCharacter 2", "wait 60", "show character", "key Escape", "key Escape");
        // Selecting a character plays ClickSound first. Character 7 shows characterSprites[0] and
        // character 2 shows [1]. One Escape from checkup goes back to selection, and the next one
        // goes to MainMenu.
        Printed(output, "MoPub.requestInterstitialAd", "> CharacterSelectionScene.SetCharacter 7\nMain Camera.PlayOneShot ClickSound\n",
            "LoadLevel CheckupScene", "sprite characterSprites[0]", "LoadLevel CheckupScene", "sprite characterSprites[1]",
            "LoadLevel CharacterSelection", "> key Escape\nLoadLevel MainMenu");
    }

    [Fact]
    public void ClickReportsOnlyButtons()
    {
        string output = Run("click playButton", "click MainMenuScene", "wait 1");
        // One contiguous text: clicking a button prints the line, and clicking the scene object
        // prints nothing before the next echo.
        Printed(output, "> click playButton\nWas just a damned button.\n> click MainMenuScene\n> wait 1");
    }

    [Fact]
    public void WrongCommandsAndScriptFaultsArePrintedAndPlayGoesOn()
    {
        string output = Run("dance", "MainMenuScene.Fly", "CanvasInputHandler_GamePlay.OnNextButtonPressed", "CanvasInputHandler.GoTo_DressupScene x",
            "show nothing", "load CheckupScene", "load Nowhere", "show Main Camera");
        // Each bad command is echoed and then followed by "error: ". The IndexOutOfRangeException
        // trace must print after the "show nothing" error and before the unknown-scene message.
        // The final show proves the player is still running.
        Printed(output, "> dance\nerror: ", "> MainMenuScene.Fly\nerror: ", "> CanvasInputHandler_GamePlay.OnNextButtonPressed\nerror: ",
            "> CanvasInputHandler.GoTo_DressupScene x\nerror: ", "> show nothing\nerror: ",
            "IndexOutOfRangeException", "at CharacterSettings.SetCharacter", "scene Nowhere is not in the player's table", "Main Camera: active True");
    }
}
