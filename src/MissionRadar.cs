/*
 * Rotates the arrow on each physics step to point toward the next mission target, measured in the
 * main camera's frame.
 */
using UnityEngine;

public class MissionRadar : MonoBehaviour
{
	public GameObject arrowObject;	
	
	void FixedUpdate ()
	{
		Transform cameraTransform = Camera.main.transform;
		Vector3 arrowDir = cameraTransform.InverseTransformPoint(GameRoot.Missions.nextTargetPosition);
			
		float angle = Mathf.Atan2(arrowDir.x, arrowDir.z) * Mathf.Rad2Deg;
			
		arrowObject.transform.rotation = Quaternion.Euler(0f, 0f, -angle);
	}
}
