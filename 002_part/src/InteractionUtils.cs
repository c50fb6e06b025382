using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Taps on registered objects: a touch that begins over the collider of a registered active object
/// (ray from its camera) sends its method to its target; the nearest hit wins. While popups are
/// open, only objects inside the topmost one answer.
/// </summary>
public static class InteractionUtils
{
	class Entry
	{
		public GameObject obj;
		public string method;
		public GameObject target;
		public Camera camera;
	}

	static List<Entry> entries = new List<Entry>();
	static GameObject host;

	public static void addObject(GameObject obj, string method, GameObject target, Camera camera)
	{
		removeObject(obj);
		entries.Add(new Entry { obj = obj, method = method, target = target, camera = camera });
		if (!host)
		{
			host = new GameObject("InteractionUtils");
			host.AddComponent<TouchReader>();
			Object.DontDestroyOnLoad(host);
		}
	}

	public static void removeObject(GameObject obj)
	{
		entries.RemoveAll(e => ReferenceEquals(e.obj, obj));
	}

	class TouchReader : MonoBehaviour
	{
		void Update()
		{
			entries.RemoveAll(e => !e.obj || !e.target);
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				if (t.phase != TouchPhase.Began)
					continue;
				GameObject top = PopupManager.topPopup();
				Entry best = null;
				float nearest = float.MaxValue;
				foreach (Entry e in entries)
				{
					Collider c = e.obj.collider;
					if (!e.obj.activeInHierarchy || !c || !c.enabled || !e.camera || (top && !inside(e.obj.transform, top.transform)))
						continue;
					RaycastHit hit;
					if (c.Raycast(e.camera.ScreenPointToRay(new Vector3(t.position.x, t.position.y, 0)), out hit, 1000f) && hit.distance < nearest)
					{
						nearest = hit.distance;
						best = e;
					}
				}
				if (best != null)
					best.target.SendMessage(best.method);
			}
		}

		static bool inside(Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
				if (t == root)
					return true;
			return false;
		}
	}
}
