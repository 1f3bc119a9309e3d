/*
 * Replaces the scene's ambient light with the night vision colour while enabled. It saves the
 * previous colour on each enable and restores it on disable.
 */
using UnityEngine;

public class NightVision : MonoBehaviour {
	
	private Color _originalColor;
	public Color _nightvisionColor = new Color(0.5f, 0.5f, 1.0f, 1.0f);
	
	void OnEnable() {
		_originalColor = RenderSettings.ambientLight;
		RenderSettings.ambientLight = _nightvisionColor;
	}
	
	void OnDisable() {
		RenderSettings.ambientLight = _originalColor;
	}
}
