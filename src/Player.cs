/*
 * Drives the player's aircraft. On each physics step it copies the Controls outputs into GAircraft
 * inputs and cockpit pivots. On a crash it swaps the intact meshes for the explosive parts once.
 * It also fires missiles and the machine gun, forwards their projectile hits through OnBombEvent
 * and OnMachineGunEvent, and can reset the aircraft at the airport or in the air.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody), typeof(GAircraft))]
public class Player : MonoBehaviour
{
	public int missiles = 0;
	public GameObject[] missileObjects;
	
	public GSGunAux[] guns;
	int _gunIdx = 0;
	float _lastShotTime = 0f;
	
	public float airSpeed = 100f;
	
	public bool hasMachinegun = false;
	public GSGunAux machineGun;
	public int machineGunAmmo = 1000;
	
	public GameObject customExplosion;
	
	GAircraft _aircraft;
	bool _isDestroyed = false;
	
	void Awake ()
	{
		_aircraft = GetComponent<GAircraft>();
		
		// A missing part logs a warning and leaves its field null.
		_explosiveBody = FindChildWithName("plane_parts");
		_visualBody = FindChildWithName("visual_mesh");
		_physicBody = FindChildWithName("physics_mesh");	
		
		_aircraft.isCrashed = false;
	
		// Every missile gun reports to the same handler, so hits from any launcher raise
		// OnBombEvent.
		foreach(var gun in guns) {
			gun.OnProjectileImpactEvent += HandleOnProjectileImpactEvent;
		}
		
		if(hasMachinegun) {
			machineGun.OnProjectileImpactEvent += HandleOnProjectileImpactEventMachineGun;
		}
			
		Debug.Log("Plane > defined visual " + _visualBody + " and explosive " + _explosiveBody);
		GameRoot.Gui.gunButton.gameObject.SetActive(hasMachinegun);
		GameRoot.Gui.missileButton.gameObject.SetActive(missiles>0);		
	}
	
	
	public delegate void BombEvent(GameObject hitObject);
	public event BombEvent OnBombEvent;

	public delegate void MachineGunEvent(GameObject hitObject);
	public event MachineGunEvent OnMachineGunEvent;
	
	void HandleOnProjectileImpactEventMachineGun (GSProjectileAux projectile, Collision collision)
	{
		if(collision == null || OnMachineGunEvent == null) {
            return;
        }
		OnMachineGunEvent(collision.gameObject);
	}
	
	void HandleOnProjectileImpactEvent (GSProjectileAux projectile, Collision collision)
	{
		if(collision != null && OnBombEvent != null) {
			// Raised only while a task listens.
			OnBombEvent(collision.gameObject);
		}
	}
	
	GameObject _explosiveBody;
	GameObject _visualBody;
	GameObject _physicBody;
	
	GameObject FindChildWithName(string name)
	{
		Transform child = transform.FindChild(name);
		
		if(child != null) {
			return child.gameObject;	
		}
		
		Debug.LogWarning("Player > part with name '" + name + "' not found");
		return null;
	}
		
	public bool isOnGround
	{
		get
		{
			// Less than 10 m to the ground counts as on the ground, which makes Controls steer
			// with the rudder instead of the ailerons.
			return  _aircraft.distanceToGround < 10f;
		}
	}
	
	void FixedUpdate()
	{
		if (_isDestroyed)
		{
			return;
		}

		// When the aircraft reports a crash, _isDestroyed makes this block run once. Later steps
		// return at the top and stop feeding controls.
		if (_aircraft.isCrashed && !_isDestroyed)
		{
			Debug.Log("Player > plane crushed, destory the plane!");
			GameObject explosion =GameRoot.World.AddPlaneExplosion(transform.position + Vector3.up * 2);
			GameObject smoke =GameRoot.World.AddPlaneSmoke(transform.position + Vector3.up * 2);
			
			smoke.transform.parent = transform;
			explosion.transform.parent = transform;
			
			if(_explosiveBody != null) {
				_aircraft.enabled = false;
				_visualBody.SetActive(false);
				_physicBody.SetActive(false);
				_explosiveBody.SetActive(true);
			}
			
			// Keeps the direction of travel but sets the speed to 10, so the wreck drifts instead
			// of flying on.
			rigidbody.velocity = rigidbody.velocity.normalized * 10;
			
			_isDestroyed = true;
			return;
		}
		
		Controls controls = GameRoot.instance.controls;
			
		GPivot.setAnyPivot("cthrottle", controls.throttleOutput);
		_aircraft.inputThrottle_output = controls.throttleOutput;
			
		GPivot.setAnyPivot("cailerons", controls.aileronOutput);
		_aircraft.inputAilerons_output = controls.aileronOutput;
			
		GPivot.setAnyPivot("crudder", controls.rudderOutput);
		_aircraft.inputRudder_output = controls.rudderOutput;
		
		GPivot.setAnyPivot("celevator", controls.elevatorOutput);
		_aircraft.inputElevator_output = controls.elevatorOutput;
			
		
		// The brakes engage fully whenever the throttle output is under 0.1 and release otherwise,
		// so idling holds the aircraft still.
		if (controls.throttleOutput < 0.1f)
		{
			_aircraft.inputBrakes_output = 1.0f;
		}
		else
		{
			_aircraft.inputBrakes_output = 0.0f;
		}
		
		Debug.DrawLine(transform.position, transform.position + heading * 100f);
	}
	
	public string GetDebugString()
	{
		Controls controls = GameRoot.instance.controls;
		return "Controls: T " + controls.throttleOutput.ToString("F3") 
				+ " A " + controls.aileronOutput.ToString("F3") 
				+ " E " + controls.elevatorOutput.ToString("F3") 
				+ " R " + controls.rudderOutput.ToString("F3") 
				+ " B" + _aircraft.inputBrakes_output.ToString("F3") 
				+ "\nSpeed: " + _aircraft.speed.ToString("F3")
				+ " Alitude: " + _aircraft.gaugesAltimeter_output.ToString("F3") 
				+ " AE " + _aircraft.inputElevator_output.ToString("F3") 
				+ " AA " + _aircraft.inputAilerons_output.ToString("F3") 
				+ " AR " + _aircraft.inputRudder_output.ToString("F3") 
				+ "\nToGround: " + _aircraft.distanceToGround.ToString("F2") + "m";
	}
	
	public void ResetToAirport()
	{
		Transform spawnTransform = GameRoot.World.spawnPoint.transform;
		transform.position = spawnTransform.position;
		transform.rotation = spawnTransform.rotation;
		
		_aircraft.isCrashed = false;
		_aircraft.ignore_check_simulation_broken();	
		
		// Sets the Controls target and the GUI throttle to 0, so the brakes engage once the
		// smoothed output drops below 0.1.
		GameRoot.Controls.SetThrottle(0f);
	}
	
	public void ResetToAir(Transform spawn)
	{
		ResetToAir(spawn.position, spawn.rotation);
	}
	
	public void ResetToAir(Vector3 spawnPoint, Quaternion faceDirection)
	{
		// Places the aircraft moving at airSpeed with full throttle, and gives Controls the same
		// throttle as its target.
		float startThrottle = 1f;
		_aircraft.placeAt(spawnPoint, faceDirection.eulerAngles, airSpeed, startThrottle);
		
		_aircraft.isCrashed = false;
		_aircraft.ignore_check_simulation_broken();
		
		GameRoot.Controls.SetThrottle(startThrottle);
	}
	
	public bool isCrashed
	{
		// Reports _isDestroyed, which becomes true only once FixedUpdate has handled the
		// aircraft's crash flag.
		get {
			return _isDestroyed;
		}
	}
	
	public Vector3 position
	{
		get {
			return transform.position;
		}
	}
	
	public Vector3 heading
	{
		get {
			return transform.rotation.eulerAngles.normalized;
		}
	}
	
	public int missilesLeft
	{
		get {
			return missiles;
		}
	}
	
	public GAircraft aircraft
	{
		get {
			return _aircraft;
		}
	}
	
	public void FireMissile()
	{
		if(missiles>0) {
			Debug.Log("Fire in the whole!");
			if(missileObjects.Length > 0) {
				// Missile objects are removed from the start of the array: with 4 objects and 4
				// missiles, the first shot removes index 0 and the next removes index 1.
				GameObject missileObj = missileObjects[missileObjects.Length-missiles];
				Destroy(missileObj);
			}
			missiles--;
			// Launchers take turns, because _gunIdx wraps to 0 past the last gun; with two guns,
			// shots go 0, 1, 0.
			guns[_gunIdx].projectileShot();
			_gunIdx++;
			_gunIdx = (_gunIdx >= guns.Length)?0:_gunIdx;
		}
	}
	
	public void FireMachineGun()
	{
		// A shot needs more than 0.1 s since the last one, which caps fire at about ten rounds per
		// second, and each shot uses one round of ammo.
		if(hasMachinegun && machineGunAmmo > 0 && Time.time-_lastShotTime > 0.1f) {
			_lastShotTime = Time.time;
			machineGun.projectileShot();
			machineGunAmmo--;
		}
	}
}
