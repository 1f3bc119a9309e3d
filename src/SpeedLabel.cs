using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class SpeedLabel : MonoBehaviour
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
		// Speed is multiplied by 0.539956803, the km/h to knots ratio, so 100 shows as 54 knots.
		_label.text = "Spd: " + (GameRoot.Player.aircraft.speed * 0.539956803).ToString("N0") + " knots";
	}
}
