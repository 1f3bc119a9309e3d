using UnityEngine;

public class PhotoProgress : MonoBehaviour
{
	UISlider _slider;
	UILabel _label;
	// Use this for initialization
	void Start ()
	{
		_slider = GetComponent<UISlider>();
		_label = GetComponentInChildren<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// sliderValue runs 0 to 1, so 0.42 shows as 42%.
		_label.text = "Uploading photo ... " + (_slider.sliderValue * 100f).ToString("F0") + "%";
	}
}
