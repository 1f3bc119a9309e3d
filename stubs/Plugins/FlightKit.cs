// Stand-in for the flight-simulation kit: a plain flight model over flat ground at y = 0, control
// pivots that keep their last value, and guns whose projectiles hit the first collider on their line.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Flies from its inputs each physics step. Speeds are km/h; control inputs run 0 to 1
/// with 0.5 neutral; the throttle goes above 1 with the afterburner.</summary>
public class GAircraft : MonoBehaviour
{
	public float inputThrottle_output;
	public float inputElevator_output = 0.5f;
	public float inputAilerons_output = 0.5f;
	public float inputRudder_output = 0.5f;
	public float inputBrakes_output;

	public float cruiseSpeed = 300;
	public float takeoffSpeed = 120;
	public float acceleration = 0.3f;	// share of the gap to the target speed closed per second
	public float brakeDeceleration = 100;	// km/h per second
	public float pitchRate = 30;		// degrees per second at full elevator
	public float turnRate = 30;			// degrees per second at full ailerons or rudder; in the air both add
	public float crashSinkRate = 5;		// m/s

	public float speed;
	public float distanceToGround;
	public float gaugesAltimeter_output;
	public bool isCrashed;

	Vector3 _lastPosition;

	void Awake() { _lastPosition = transform.position; }

	void FixedUpdate()
	{
		float dt = Time.deltaTime;
		Vector3 angles = transform.eulerAngles;
		float pitch = angles.x > 180 ? 360 - angles.x : -angles.x;
		bool onGround = transform.position.y <= 0.01f;

		speed += (inputThrottle_output * cruiseSpeed - speed) * Mathf.Min(1, acceleration * dt);
		if (onGround && inputBrakes_output > 0) speed = Mathf.Max(0, speed - brakeDeceleration * inputBrakes_output * dt);

		pitch = Mathf.Clamp(pitch + (inputElevator_output - 0.5f) * 2 * pitchRate * dt, -80, 80);
		// The wheels keep the nose from dropping, and from rising before take-off speed.
		if (onGround) pitch = speed < takeoffSpeed ? 0 : Mathf.Max(pitch, 0);
		float steer = inputRudder_output + (onGround ? 0.5f : inputAilerons_output) - 0.5f;
		transform.rotation = Quaternion.Euler(-pitch, angles.y + (steer - 0.5f) * 2 * turnRate * dt, 0);

		Vector3 velocity = transform.forward * speed / 3.6f;
		Vector3 position = transform.position + velocity * dt;
		if (position.y <= 0) {
			if ((_lastPosition.y - position.y) / dt > crashSinkRate) isCrashed = true;
			position.y = 0;
		}
		transform.position = position;
		_lastPosition = position;
		GetComponent<Rigidbody>().velocity = velocity;
		distanceToGround = position.y;
		gaugesAltimeter_output = position.y;
	}

	public void placeAt(Vector3 position, Vector3 eulerAngles, float speed, float throttle)
	{
		transform.position = position;
		transform.eulerAngles = eulerAngles;
		this.speed = speed;
		inputThrottle_output = throttle;
	}

	/// <summary>Takes the current position as the last one, so a move by hand is not read as a fall.</summary>
	public void ignore_check_simulation_broken()
	{
		_lastPosition = transform.position;
	}
}

/// <summary>Control-surface pivots by name; each keeps the last value set.</summary>
public class GPivot
{
	public static readonly Dictionary<string, float> values = new Dictionary<string, float>();

	public static void setAnyPivot(string name, float value) { values[name] = value; }
}

public class GSProjectileAux { }

/// <summary>Each shot is one projectile along the mount's forward axis.</summary>
public class GSGunAux : MonoBehaviour
{
	public float range = 2000;

	public delegate void ProjectileImpactEvent(GSProjectileAux projectile, Collision collision);
	public event ProjectileImpactEvent OnProjectileImpactEvent;

	/// <summary>Raises the impact with the nearest collider on the line, or with null when nothing is hit.</summary>
	public void projectileShot()
	{
		Collider hit = Collider.Raycast(transform.position, transform.forward, range);
		if (OnProjectileImpactEvent != null) OnProjectileImpactEvent(new GSProjectileAux(), hit == null ? null : new Collision(hit));
	}
}
