using UnityEngine;

/// <summary>
/// Kills the bug by its death type; lightning and the shield only protect from a collision.
/// </summary>
public class Obstacle : MonoBehaviour
{
	public DeathType deathType;

	void OnTriggerEnter(Collider other)
	{
		LevelController level = LevelController.instance;
		Character bug = level.character.GetComponent<Character>();
		if (other.tag != "Player" || bug.dead) return;
		if (deathType == DeathType.Collide && (bug.gotLightning || ShieldController.instance.hasShield)) return;
		level.StartCoroutine(level.die(deathType));
	}
}
