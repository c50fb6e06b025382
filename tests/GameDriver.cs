using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game as after an app restart and drives it the user's way.
static class Game
{
	static bool registered;
	public static LevelController Level => LevelController.instance;
	public static Character Bug => Level.character.GetComponent<Character>();
	public static int Today => (int)(Utils.getTimeStamp(DateTime.Now) / 86400);

	// Stored settings as given (set), the daily bonus phase as given, then frames until the title is up.
	public static void Boot(bool skipIntro = true, bool tutorial = true, BonusState bonus = BonusState.NO_MELONS_YET, Action set = null, Action frame = null)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Player.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var t in new[] { typeof(SwipeDetect), typeof(EtceteraAndroidManager) })
			foreach (var f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
		Configuration.bonusTimestamp((int)Utils.getTimeStamp(DateTime.Now));
		Configuration.skipTitleAnim(skipIntro);
		Configuration.tutorialPassed(tutorial);
		set?.Invoke();
		BonusSystem.bonusState = bonus;
		UnityEngine.Random.seed = 1;
		if (!registered) { Levels.Register(); registered = true; }
		Player.LoadFirstLevel();
		Until(() => { frame?.Invoke(); return Application.loadedLevelName == "Game"; });
		Commands.Wait(1);
	}

	public static bool Until(Func<bool> done, float max = 30)
	{
		for (float t = 0; t < max && !done(); t += 1 / 60f) Player.Frame();
		return done();
	}

	public static void StartRun()
	{
		Commands.Tap("TapToPlay");
		Assert.True(Until(() => !Level.paused));
	}

	public static void Back() { Player.QueueKey(KeyCode.Escape); Commands.Wait(.1f); }
	// What an obstacle does; the continue popup (or the end) is up after it.
	public static void Die() { Level.StartCoroutine(Level.die(DeathType.Collide)); Commands.Wait(1.1f); }
	public static bool Active(string name) => Commands.Find(name);
	public static string Text(string name) => Active(name) ? Commands.Find(name).GetComponent<CCText>().Text : null;
	public static void PassGoals(params string[] ids) { foreach (var id in ids) Configuration.passedGoal(id, true); }
	public static int Count(string name) => Object.FindObjectsOfType(typeof(Module)).Count(m => m.name == name);
}
