/*
 * On click, pauses the game; this does nothing if the game is already paused.
 */
using UnityEngine;

public class PauseGameCommand : MonoBehaviour {

	void OnClick() {
		GameRoot.PauseGame();
	}

}
