using System.Collections;
using UnityEngine;

/// <summary>
/// A bug. Its model child carries the "Player" collider and a Rigidbody, so a jump lifts it over low
/// obstacles and up to treasure boxes. Simple iTween animations on its children.
/// </summary>
public class Character : MonoBehaviour
{
	[HideInInspector]
	public bool gotMagnet;
	[HideInInspector]
	public bool gotLightning;
	[HideInInspector]
	public bool dead;
	public GameObject shield;
	public GameObject engine;
	public GameObject model;
	public GameObject legs;
	public string bugId;

	bool jumping;
	bool rotating;
	Vector3 modelPosition;
	Vector3 modelScale;

	void Awake()
	{
		modelPosition = model.transform.localPosition;
		modelScale = model.transform.localScale;
	}

	void Update()
	{
		if (rotating && legs) legs.transform.Rotate(new Vector3(720 * Time.deltaTime, 0, 0));
	}

	// Up 1 unit and down again over 0.6 s; no jump while in the air.
	public void jump()
	{
		if (jumping || dead) return;
		jumping = true;
		SoundManager.playJump();
		SoundManager.playBugJump(bugId);
		iTween.MoveBy(model, iTween.Hash("y", 1f, "islocal", true, "time", .3f, "easetype", "easeOutQuad", "oncomplete", "onJumpTop", "oncompletetarget", gameObject));
	}

	void onJumpTop()
	{
		iTween.MoveBy(model, iTween.Hash("y", -1f, "islocal", true, "time", .3f, "easetype", "easeInQuad", "oncomplete", "onJumpEnd", "oncompletetarget", gameObject));
	}

	void onJumpEnd()
	{
		model.transform.localPosition = modelPosition;
		jumping = false;
	}

	public void playStartAnim()
	{
		spin(1f);
	}

	public IEnumerator playDieAnim(DeathType deathType)
	{
		iTween.Stop(model);
		if (deathType == DeathType.Collide)
			iTween.ScaleTo(model, iTween.Hash("y", modelScale.y * .3f, "time", .2f, "easetype", "easeOutQuad"));
		else
			iTween.RotateBy(model, iTween.Hash("x", .25f, "islocal", true, "time", .5f, "easetype", "easeInQuad"));
		yield return new WaitForSeconds(.5f);
	}

	// Back to the standing pose after a death.
	public void restoreEyes()
	{
		iTween.Stop(model);
		jumping = false;
		model.transform.localPosition = modelPosition;
		model.transform.localRotation = Quaternion.identity;
		model.transform.localScale = modelScale;
	}

	public void startRotating()
	{
		rotating = true;
	}

	public void stopRotating()
	{
		rotating = false;
	}

	public void setupShield(bool status)
	{
		shield.SetActive(status);
	}

	public void setupEngine(bool status)
	{
		engine.SetActive(status);
	}

	public void playLightningBeginAnim()
	{
		spin(.5f);
	}

	public void playLightningEndAnim()
	{
		spin(.5f);
	}

	void spin(float time)
	{
		iTween.RotateBy(model, iTween.Hash("y", 1f, "islocal", true, "time", time, "easetype", "easeInOutSine"));
	}

	// Title idle: an idle sound every few seconds.
	public void enableIdleAnim(bool status)
	{
		CancelInvoke("playIdle");
		if (status) InvokeRepeating("playIdle", 2f, 4f);
	}

	void playIdle()
	{
		if (gameObject.activeInHierarchy) SoundManager.playBugIdle(bugId);
	}
}
