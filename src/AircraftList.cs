/*
 * Keeps the aircraft carousel's arrow, play and pro buttons in step with whichever item the
 * UICenterOnChild on the same object has centered. Start hooks onFinished and sets default button
 * states, and each finished centering calls UpdateButtons again to read the centered item's
 * AircraftListItem.
 */
using UnityEngine;

[RequireComponent(typeof (UICenterOnChild))]
public class AircraftList : MonoBehaviour
{
    public UIImageButton playButton;
	public UIImageButton proButton;
	
	public UIImageButton scrollLeft;
	public UIImageButton scrollRight;
	
	UICenterOnChild _center;

	// Use this for initialization
	void Start ()
	{
		_center = GetComponent<UICenterOnChild>();
		_center.onFinished += OnCenterFinished;	
		
		scrollLeft.gameObject.SetActive(false);
		scrollRight.gameObject.SetActive(true);
		playButton.gameObject.SetActive(true);
		proButton.gameObject.SetActive(false);
			
		UpdateButtons();
	}	
	
	public void OnCenterFinished()
	{
		Debug.Log("AircraftList > selected item " + _center.centeredObject);	
		UpdateButtons();
	}
	
	public void UpdateButtons()
	{
		// While nothing is centered, the buttons keep whatever state they already have.
		if(_center.centeredObject == null) {
			return;
		}
        AircraftListItem item = _center.centeredObject.GetComponent<AircraftListItem>();
		
		// The left arrow hides on the Predator item and the right arrow hides on the AGM158 item.
		scrollLeft.gameObject.SetActive(item.droneType != DroneType.Predator);
		scrollRight.gameObject.SetActive(item.droneType != DroneType.AGM158);
			
		if(GameRoot.isFreeVersion) {
			playButton.gameObject.SetActive(item.isFree);
			proButton.gameObject.SetActive(!item.isFree);
		}
	}
}
