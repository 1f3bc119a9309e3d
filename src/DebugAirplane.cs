using UnityEngine;

public class DebugAirplane : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Throws while no player exists, so this is only for use during flight.
		string debugString = GameRoot.instance.player.GetDebugString();
		guiText.text = debugString;
	}
}
