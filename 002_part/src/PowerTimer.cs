using UnityEngine;

/// <summary>
/// Timer shared by the power-up controllers: counts down on scaled time unless paused, sends the
/// almost-complete callback once PowerUp.ALMOST_COMPLETE_TIME before the end and the complete
/// callback at the end; stop() ends it silently.
/// </summary>
public class PowerTimer : MonoBehaviour
{
	[HideInInspector]
	public bool on;
	float timeLeft;
	bool paused;
	string completeCallback;
	string almostCompleteCallback;
	GameObject callbackTarget;

	protected void begin(float time, string complete, string almostComplete, GameObject target)
	{
		timeLeft = time;
		completeCallback = complete;
		almostCompleteCallback = almostComplete;
		callbackTarget = target;
		paused = false;
		on = true;
		show(true);
	}

	public void pause(bool status)
	{
		paused = status;
	}

	public void stop()
	{
		on = false;
		show(false);
	}

	protected virtual void show(bool status) {}

	protected virtual void almostComplete() {}

	public void Update()
	{
		if (!on || paused) return;
		timeLeft -= Time.deltaTime;
		if (almostCompleteCallback != null && timeLeft <= PowerUp.ALMOST_COMPLETE_TIME)
		{
			callbackTarget.SendMessage(almostCompleteCallback);
			almostCompleteCallback = null;
			almostComplete();
		}
		if (timeLeft <= 0)
		{
			stop();
			callbackTarget.SendMessage(completeCallback);
		}
	}
}
