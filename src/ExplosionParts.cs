/*
 * Blasts apart every child rigidbody once, at Start, with an impulse from this object's position,
 * using the inspector's force and radius and an upward modifier of 2.
 */
using UnityEngine;
using System.Collections;

public class ExplosionParts : MonoBehaviour {
	
	public float force = 200f;
	public float radius = 10f;
	
	// Use this for initialization
	void Start()
	{
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody body in bodies)
		{
			body.AddExplosionForce(force, transform.position, radius, 2f, ForceMode.Impulse);	
		}
	}
	
	IEnumerator Explode()
	{
		yield return new WaitForSeconds(0.1f);
		
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody body in bodies)
		{
			body.AddExplosionForce(force, transform.position, radius, 2f, ForceMode.Impulse);	
		}
	}
}
