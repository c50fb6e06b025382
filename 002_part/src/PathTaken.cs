using UnityEngine;

public class PathTaken : MonoBehaviour {
	public GameObject nextModulePosition;

	//This enum is used to decide which portal the player took
	public enum Branch {
		ONE,
		TWO
	};

	public Branch branch;

	//Toggle portal to active off
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			// Disabling the collider keeps the portal from firing twice until reset() turns it
			// back on.
			gameObject.collider.enabled = false;

			// The parent object must carry a Module.
			Module module = transform.parent.gameObject.GetComponent<Module>();
			//If player takes a branch, the player will go to that branch's position
			module.setNextModulePosition(nextModulePosition, branch);
		}
	}

	//Toggles portal on
	public void reset () {
		gameObject.collider.enabled = true;
	}
}
