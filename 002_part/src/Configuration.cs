/*
 * Static accessors over PlayerPrefs for saved progress, counters and settings, plus a few fixed
 * speed and distance constants. Each pair of overloads shares one key. The getter returns the
 * stored value, or its default when the key is absent, and the setter overwrites it at once, so
 * callers read, modify and write, as in melons(melons() - price).
 */
using System.Runtime.CompilerServices;
using UnityEngine;

// Settings and progress in PlayerPrefs, each under its method's name: x() reads, x(value) writes;
// bools as 1/0.
public static class Configuration
{
	public const float MIN_START_SPEED = 5;
	public const float MIN_START_SPEED_TUTORIAL = 4;
	// At most 10: LevelController's fall times turn negative above it.
	public const float MAX_SPEED = 10;
	public const int MODULE_TYPE_CHANGE_DISTANCE = 300;
	public const int EASY_MODE = 200;

	/// <summary>
	/// The compiler fills key with the name of the calling member, so appLaunchCounter() reads the
	/// key "appLaunchCounter". Renaming any accessor moves it to a new key, and earlier saves then
	/// read as the default.
	/// </summary>
	static int read(int def, [CallerMemberName] string key = "") { return PlayerPrefs.GetInt(key, def); }
	/// <summary>
	/// Passing key explicitly, as passedGoal and upgrade do, overrides the caller-name default.
	/// </summary>
	static void write(int v, [CallerMemberName] string key = "") { PlayerPrefs.SetInt(key, v); }

	public static int appLaunchCounter() { return read(0); }
	public static void appLaunchCounter(int v) { write(v); }
	public static int bonusTimestamp() { return read(0); }
	public static void bonusTimestamp(int v) { write(v); }
	public static int lastBonus() { return read(0); }
	public static void lastBonus(int v) { write(v); }
	public static int cherries() { return read(0); }
	public static void cherries(int v) { write(v); }
	public static int melons() { return read(0); }
	public static void melons(int v) { write(v); }
	public static int lightnings() { return read(0); }
	public static void lightnings(int v) { write(v); }
	public static int highestScore() { return read(0); }
	public static void highestScore(int v) { write(v); }
	public static int longestRun() { return read(0); }
	public static void longestRun(int v) { write(v); }
	public static int mostCherries() { return read(0); }
	public static void mostCherries(int v) { write(v); }
	public static int totalGames() { return read(0); }
	public static void totalGames(int v) { write(v); }
	public static int totalDistance() { return read(0); }
	public static void totalDistance(int v) { write(v); }
	public static int totalCherries() { return read(0); }
	public static void totalCherries(int v) { write(v); }
	public static int distanceMultipleRuns() { return read(0); }
	public static void distanceMultipleRuns(int v) { write(v); }
	public static int cherriesMultipleRuns() { return read(0); }
	public static void cherriesMultipleRuns(int v) { write(v); }
	public static int greenCherriesMultipleRuns() { return read(0); }
	public static void greenCherriesMultipleRuns(int v) { write(v); }
	public static int magnetsMultipleRuns() { return read(0); }
	public static void magnetsMultipleRuns(int v) { write(v); }
	public static int flashesMultipleRuns() { return read(0); }
	public static void flashesMultipleRuns(int v) { write(v); }
	public static int scoreMultipleRuns() { return read(0); }
	public static void scoreMultipleRuns(int v) { write(v); }
	/// <summary>
	/// The level starts at 1, not 0, when nothing is saved.
	/// </summary>
	public static int playerLevel() { return read(1); }
	public static void playerLevel(int v) { write(v); }
	/// <summary>
	/// This defaults to -1 rather than 0, so on a fresh install it differs from any day count of 0
	/// or more.
	/// </summary>
	public static int lastFreeCardDay() { return read(-1); }
	public static void lastFreeCardDay(int v) { write(v); }
	/// <summary>
	/// Float and string settings name their keys literally, since read and write only handle ints.
	/// GetFloat returns 0 when the key is unset.
	/// </summary>
	public static float timePurchase() { return PlayerPrefs.GetFloat("timePurchase"); }
	public static void timePurchase(float v) { PlayerPrefs.SetFloat("timePurchase", v); }
	public static float timeFromFirstStart() { return PlayerPrefs.GetFloat("timeFromFirstStart"); }
	public static void timeFromFirstStart(float v) { PlayerPrefs.SetFloat("timeFromFirstStart", v); }
	public static string lastScreen() { return PlayerPrefs.GetString("lastScreen", ""); }
	public static void lastScreen(string v) { PlayerPrefs.SetString("lastScreen", v); }
	/// <summary>
	/// Unset means the first bug, "bug1".
	/// </summary>
	public static string currentCharacterId() { return PlayerPrefs.GetString("currentCharacterId", "bug1"); }
	public static void currentCharacterId(string v) { PlayerPrefs.SetString("currentCharacterId", v); }
	/// <summary>
	/// Sound is on until switched off, and any stored value other than 1 reads as false.
	/// </summary>
	public static bool soundIsOn() { return read(1) == 1; }
	public static void soundIsOn(bool v) { write(v ? 1 : 0); }
	public static bool skipTitleAnim() { return read(0) == 1; }
	public static void skipTitleAnim(bool v) { write(v ? 1 : 0); }
	public static bool tryAgain() { return read(0) == 1; }
	public static void tryAgain(bool v) { write(v ? 1 : 0); }
	public static bool tutorialPassed() { return read(0) == 1; }
	public static void tutorialPassed(bool v) { write(v ? 1 : 0); }
	public static bool caveUnlocked() { return read(0) == 1; }
	public static void caveUnlocked(bool v) { write(v ? 1 : 0); }
	/// <summary>
	/// There is one key per goal id: id "a" is stored under "passedGoal_a".
	/// </summary>
	public static bool passedGoal(string id) { return read(0, "passedGoal_" + id) == 1; }
	public static void passedGoal(string id, bool v) { write(v ? 1 : 0, "passedGoal_" + id); }
	/// <summary>
	/// Upgrade levels start at 0, so bonus terms such as upgrade(id) * step add nothing before the
	/// first purchase.
	/// </summary>
	public static int upgrade(string id) { return read(0, "upgrade_" + id); }
	public static void upgrade(string id, int v) { write(v, "upgrade_" + id); }
}
