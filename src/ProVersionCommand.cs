/*
 * On click, opens the store page held in Config.ProVersionUrlAndroid.
 */
using UnityEngine;

public class ProVersionCommand : MonoBehaviour {
	void OnClick() {
		
		Application.OpenURL(Config.ProVersionUrlAndroid);
		
	}
}
