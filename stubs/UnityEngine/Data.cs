// Stand-in for the Unity 4 engine (not Unity's code): PlayerPrefs, Resources, Debug, device odds and ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
namespace UnityEngine {
public static class PlayerPrefs {
	static Dictionary<string, object> d;
	static string p;
	static string F => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
	static CultureInfo I => CultureInfo.InvariantCulture;
	static string E(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
	static Dictionary<string, object> D { get {
		if (d != null && p == F) return d;
		d = new(); p = F;
		if (File.Exists(p)) foreach (var l in File.ReadAllLines(p)) {
			var a = l.Split('\t', 3); if (a.Length < 3) continue;
			var v = Regex.Unescape(a[2]);
			d[Regex.Unescape(a[0])] = a[1] == "i" ? int.Parse(v, I) : a[1] == "f" ? float.Parse(v, I) : v;
		}
		return d;
	} }
	static T G<T>(string k, T v) => D.TryGetValue(k, out var o) && o is T t ? t : v;
	public static int GetInt(string k, int v = 0) => G(k, v);
	public static float GetFloat(string k, float v = 0) => G(k, v);
	public static string GetString(string k, string v = "") => G(k, v);
	public static void SetInt(string k, int v) => D[k] = v;
	public static void SetFloat(string k, float v) => D[k] = v;
	public static void SetString(string k, string v) => D[k] = v;
	public static bool HasKey(string k) => D.ContainsKey(k);
	public static void DeleteKey(string k) => D.Remove(k);
	public static void DeleteAll() => D.Clear();
	public static void Save() => File.WriteAllLines(F, D.Select(e => E(e.Key) + (e.Value is int ? "\ti\t" : e.Value is float ? "\tf\t" : "\ts\t") + E(Convert.ToString(e.Value, I))));
}
public class TextAsset : Object { public string text; }
public static class Resources {
	/// <summary>
	/// Reads only text files under Resources beside the program (.xml, .txt, then the bare path)
	/// and ignores type, whereas Unity loads any asset kind, filtered by type.
	/// </summary>
	public static TextAsset Load(string path, Type type = null) {
		foreach (var e in new[] { ".xml", ".txt", "" }) {
			var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + e);
			if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
		}
		return null;
	}
}
public static class Debug {
	public static void Log(object m) => Console.Out.WriteLine(m);
	public static void LogWarning(object m) => Console.Out.WriteLine("Warning: " + m);
	public static void LogError(object m) => Console.Out.WriteLine("Error: " + m);
}
public enum SystemLanguage { Afrikaans,Arabic,Basque,Belarusian,Bulgarian,Catalan,Chinese,Czech,Danish,Dutch,English,Estonian,Faroese,Finnish,French,German,Greek,Hebrew,Hugarian,Icelandic,Indonesian,Italian,Japanese,Korean,Latvian,Lithuanian,Norwegian,Polish,Portuguese,Romanian,Russian,SerboCroatian,Slovak,Slovenian,Spanish,Swedish,Thai,Turkish,Ukrainian,Vietnamese,Unknown }
public class AndroidJavaClass(string c) : IDisposable {
	public T GetStatic<T>(string f) => Player.androidStatics.TryGetValue(c + "/" + f, out var v) ? (T)Convert.ChangeType(v, typeof(T)) : throw new Exception(c + "/" + f);
	public void Dispose() { }
}
[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
/// <summary>
/// These are fixed and writable, whereas Unity's width and height are read-only display sizes.
/// </summary>
public static class Screen { public static int width = 1280, height = 720, sleepTimeout = -2; }
public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
}
