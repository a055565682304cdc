/*
 * Holds static values that outlive scene loads in a single run: the PlayerPrefs key names, the
 * music position passed between scenes, and flags for one-time choices.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
	public static string PLAYER_PREF_BACKGROUND_MUSIC_NUMBER = "background_music_number";
	public static string PLAYER_PREF_CHARACTER = "character";
	public static string PLAYER_PREF_MAX_SCORE = "max_score";  
	public static string PLAYER_PREF_SOUND = "sound";
	public static string PLAYER_PREF_MUSIC = "music";
	public static string PLAYER_PREF_COINS = "coins";

	public static CharacterType selectedCharater = CharacterType.White;

	public static bool mainMenuAdDisplayed = false;

	public static int selectedLevel = 1;
	/// <summary>
	/// Written just before some scene loads and read by ContinuesBackgroundMusic so the music
	/// carries on from the same point.
	/// </summary>
	public static float backgroungMusicTime;

	/// <summary>
	/// Stays true for the rest of the run after the first random pick, so that pick is made only
	/// once.
	/// </summary>
	public static bool isBackgroundMusicSelected = false;
}
