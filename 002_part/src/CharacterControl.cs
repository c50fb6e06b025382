using UnityEngine;

/// <summary>
/// Shows the chosen bug (Configuration.currentCharacterId()) where the current one stands and hands
/// it to LevelController and TitleMain; applied in Awake, before LevelController.Start reads it.
/// </summary>
public class CharacterControl : MonoBehaviour
{
	public GameObject[] bugs;
	public LevelController levelController;
	public TitleMain titleMain;

	void Awake()
	{
		setNewCharacter();
	}

	public void setNewCharacter()
	{
		GameObject old = levelController.character;
		GameObject chosen = old;
		foreach (GameObject bug in bugs)
		{
			if (bug.name == Configuration.currentCharacterId()) chosen = bug;
		}
		chosen.transform.position = old.transform.position;
		chosen.transform.rotation = old.transform.rotation;
		foreach (GameObject bug in bugs) bug.SetActive(bug == chosen);
		levelController.character = chosen;
		levelController.updateCharacter();
		if (titleMain) titleMain.character = chosen.GetComponent<Character>();
	}
}
