using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Localizer : MonoBehaviour
{
	static Dictionary<string, string> strings = new Dictionary<string, string>();

	// Reads Resources/localisation.xml: <strings><string key="...">text</string>...</strings>.
	// Only English is shipped; every other language falls back to it.
	public IEnumerator loadLocalisationXML()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load("localisation")).text);
		foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("string"))
			strings[e.GetAttribute("key")] = e.InnerText;
		yield break;
	}

	// The key itself when it has no text.
	public static string getString(string key)
	{
		string text;
		return strings.TryGetValue(key, out text) ? text : key;
	}

	// {0}, {1}... replaced by args in order.
	public static string getString(string key, string[] args)
	{
		string text = getString(key);
		for (int i = 0; i < args.Length; i++) text = text.Replace("{" + i + "}", args[i]);
		return text;
	}

	public static SystemLanguage GetApplicationSystemLanguage()
	{
		return Application.systemLanguage;
	}
}
