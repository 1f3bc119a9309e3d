/*
 * On click, starts free flight with the drone type of the aircraft list item currently centred.
 */
using UnityEngine;

public class StartFreeFlight : MonoBehaviour {
	
	public UICenterOnChild aircraftList;
	
	void OnClick() {
		
		DroneType aircraft = aircraftList.centeredObject.GetComponent<AircraftListItem>().droneType;
		
		Debug.Log("Start freeflight with " + aircraft);
		
		GameRoot.StartFreeFlight(aircraft);
	}
}
