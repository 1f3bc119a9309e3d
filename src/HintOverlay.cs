/*
 * Shows a hint that pauses the game until it is clicked. The pause waits one fixed step after
 * enabling, and disabling by any route restores normal time.
 */
using System.Collections;
using UnityEngine;

public class HintOverlay : MonoBehaviour
{
	public UILabel hintLabel;
	
	void OnEnable()
	{
		StartCoroutine(PauseGameLater());
	}
	
	IEnumerator PauseGameLater() {
		yield return new WaitForFixedUpdate();
		Time.timeScale = 0;	
	}	
	
	public void SetHintText(string text)
	{
		text = text.Replace("\\n", "\n");
		hintLabel.text = text;
	}
	
	void OnClick()
	{
		Hide();
	}
	
	void Hide()
	{
		Debug.Log("HintOverlay > hide");
		Time.timeScale = 1;	
		gameObject.SetActive(false);
	}
	
	void OnDisable() {
		Time.timeScale = 1;	
	}
}
