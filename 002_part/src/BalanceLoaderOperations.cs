/*
 * Copies tuning values from the balance XML asset into PowerUp's public static fields by
 * reflection: each element's name picks the field, and its trimmed text is converted to that
 * field's type with invariant culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;

public class BalanceLoaderOperations : MonoBehaviour
{
	// Reads Resources/balance.xml: <balance><NAME>value</NAME>...</balance>, each NAME a static of PowerUp.
	public void loadBalanceDataXML()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load("balance")).text);
		foreach (XmlNode n in doc.DocumentElement.ChildNodes)
		{
			if (n.NodeType != XmlNodeType.Element) continue;
			FieldInfo f = typeof(PowerUp).GetField(n.Name, BindingFlags.Public | BindingFlags.Static);
			// An unknown name only logs a warning and the loop goes on, but text that cannot be
			// converted throws and stops the load.
			if (f == null) Debug.LogWarning("balance.xml: no PowerUp." + n.Name);
			else f.SetValue(null, Convert.ChangeType(n.InnerText.Trim(), f.FieldType, CultureInfo.InvariantCulture));
		}
	}
}
