// A device stand-in for the Etcetera Android plugin's notifications, written from its callers (not its source).
using System.Collections.Generic;

public class EtceteraAndroid
{
	static List<string> pending = new List<string>();

	// Host side: a notification the device delivered (seen at the next check).
	public static void deliverNotification(string extraData) { pending.Add(extraData); }

	public static void checkForNotifications()
	{
		List<string> l = new List<string>(pending);
		pending.Clear();
		foreach (string d in l) EtceteraAndroidManager.raise(d);
	}
}

public class EtceteraAndroidManager
{
	public static event System.Action<string> notificationReceivedEvent;
	internal static void raise(string extraData) { if (notificationReceivedEvent != null) notificationReceivedEvent(extraData); }
}
