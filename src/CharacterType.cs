/// <summary>
/// Character kinds; White is the only member, with the value 0.
/// </summary>
public enum CharacterType {
	White
}
