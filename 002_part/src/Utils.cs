/*
 * Static helpers with no shared fields: reading the Android SDK level, counting seconds since a
 * fixed reference time, copying a dictionary, a seeded in-place shuffle, finding a camera by name,
 * and culture-aware number formatting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Utils
{
    public Utils()
    {
    }

    public static int getAndroidVersion(){
		// The editor returns 0 without touching AndroidJavaClass.
		if(Application.isEditor)
			return 0;
		AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION");
		int i = version.GetStatic<int>("SDK_INT");

		return i;
	}
    public static double getTimeStamp(){
		// The reference point is 1 January 1970 at 08:00 UTC, so the result is 28800 seconds
		// smaller than a count from midnight of that day.
		DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		return timestamp;
	}
	public static double getTimeStamp(DateTime time){
		DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		// DateTime subtraction ignores Kind, so a local-time argument is measured by its ticks as
		// they stand.
		double timestamp = (time - epochStart).TotalSeconds;
		return timestamp;
	}
	public static Dictionary<TKey, TValue> copyDictionary<TKey, TValue>(Dictionary<TKey, TValue> source)
	{
		// The copy is shallow: keys and values are added as they are, and the new dictionary uses
		// the default comparer, not source's.
		Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
		foreach (KeyValuePair<TKey, TValue> kvp in source)
		{
			TKey key = kvp.Key;
			TValue value = kvp.Value;
			dictionary.Add(key, value);
		}
		return dictionary;
	}

	public static UnityEngine.Object[] randomizeBuiltinArray(UnityEngine.Object[] arr, int seed)
	{
		// This sets Unity's global random seed, which also fixes the sequence seen by any later
		// Random call elsewhere.
		UnityEngine.Random.seed = seed;

		for (int i = arr.Length - 1; i > 0; i--)
		{
			// The int overload of Range excludes i, so n runs from 0 to i-1 and element i always
			// swaps with an earlier one; for three items the first step picks n from 0 to 1. The
			// array is shuffled in place and the same reference is returned.
			int n = UnityEngine.Random.Range (0, i);
			UnityEngine.Object temp = arr[i];
			arr[i] = arr[n];
			arr[n] = temp;
		}
		return arr;
	}
	public static Camera getCamera(string name){
		Camera ret = null;
		// If several cameras share the name, the last one in Camera.allCameras wins.
		foreach(Camera c in Camera.allCameras){
			if(c.name == name){
				ret = c;
			}
		}
		if(ret == null)
			Debug.LogWarning ("_-_-_ NO CAMERA _-_-_-_");
		return ret;
	}
	public static string intToString(int num){
		// N0 adds group separators and no decimals in the current culture; for example, 1234567
		// becomes 1,234,567 under an English culture.
		return num.ToString ("N0",System.Globalization.CultureInfo.CurrentCulture);
	}
	public static string floatToString(float num){
		// N3 rounds to three decimals with group separators, and doubleToString below does the
		// same with N5 and five decimals.
		return num.ToString ("N3",System.Globalization.CultureInfo.CurrentCulture);
	}
	public static string doubleToString(double num){
		return num.ToString ("N5",System.Globalization.CultureInfo.CurrentCulture);
	}
}
