using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class AltLabel : MonoBehaviour
{
	UILabel _label;

	// Use this for initialization
	void Awake ()
	{
		_label = GetComponent<UILabel>();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Read every frame, so a player must always exist while this label is active.
		_label.text = "Grnd: " + GameRoot.Player.aircraft.distanceToGround.ToString("N0") + " m";
	}
}
