using UnityEngine;

/// <summary>
/// Something on a module the player takes once: hidden when taken, back on Module.reset().
/// </summary>
public abstract class Pickup : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			take(LevelController.instance);
			gameObject.SetActive(false);
		}
	}

	protected abstract void take(LevelController level);

	public virtual void reset()
	{
		gameObject.SetActive(true);
	}
}
