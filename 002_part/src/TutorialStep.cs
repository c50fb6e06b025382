using UnityEngine;

/// <summary>
/// A tutorial hint along the starting module, shown while the tutorial is not passed; ENDING
/// marks it passed.
/// </summary>
public class TutorialStep : MonoBehaviour
{
	public TutorialParts part;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Player" || Configuration.tutorialPassed()) return;
		if (part == TutorialParts.ENDING)
		{
			Configuration.tutorialPassed(true);
			LevelController.instance.gameHud.showTutorialHint("");
		}
		else
		{
			LevelController.instance.gameHud.showTutorialHint(Localizer.getString("tutorial_" + part));
		}
	}
}
