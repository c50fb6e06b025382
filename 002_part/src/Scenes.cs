// Level names (level 0 is "TheZero").
public static class Scenes
{
	public const string THE_FIRST = "TheFirst";
	public const string GAME = "Game";
}
