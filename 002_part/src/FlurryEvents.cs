// Screen names stored in Configuration.lastScreen, so each screen's Back handler knows it is on top.
public static class FlurryEvents
{
	public const string SCREEN_MAIN = "Main";
	public const string SCREEN_IN_GAME = "InGame";
	public const string SCREEN_SUMMARY = "Summary";
	public const string SCREEN_SUMMARY_LOGIN = "SummaryLogin";
	public const string SCREEN_STATISTICS = "Statistics";
	public const string SCREEN_SETTINGS = "Settings";
	public const string SCREEN_SCRATCH_CARD = "ScratchCard";
}
