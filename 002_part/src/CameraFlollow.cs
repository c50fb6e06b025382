using UnityEngine;

/// <summary>
/// While following, keeps the camera distance behind and height above the target, looking at it.
/// </summary>
public class CameraFlollow : MonoBehaviour
{
	public float distance = 1;
	public float height = .5f;
	Transform target;
	bool following;

	public void setTarget(GameObject newTarget)
	{
		target = newTarget.transform;
	}

	public void setFollowing(bool status)
	{
		following = status;
	}

	public void alignCamera()
	{
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target.position + Vector3.up * .2f);
	}

	void LateUpdate()
	{
		if (following && target) alignCamera();
	}
}
