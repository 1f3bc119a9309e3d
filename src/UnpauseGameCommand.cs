/*
 * On click, unpauses the game; this does nothing if the game is not paused.
 */
using UnityEngine;

public class UnpauseGameCommand : MonoBehaviour {

	void OnClick() {
		GameRoot.UnpauseGame();
	}

}
