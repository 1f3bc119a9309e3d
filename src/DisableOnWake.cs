/*
 * Switches its game object off as soon as it wakes, so it starts hidden.
 */
using UnityEngine;

public class DisableOnWake : MonoBehaviour
{
	void Awake()
	{
		gameObject.SetActive(false);	
	}
}
