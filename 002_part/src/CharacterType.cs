public enum CharacterType {
	White
}
