/*
 * Spawns and clears the objects the game places in the scene. CreatePlane instantiates a drone
 * prefab from Resources by type, and the Add methods create effects at a point and track them.
 * Reset destroys the player and every tracked effect. CheckValidAirport tests whether a position
 * lies over one of the airports.
 */
using UnityEngine;
using System.Collections.Generic;

public class World : MonoBehaviour {

	public GameObject spawnPoint;
	public GameObject[] airports;

	private List<GameObject> _tempObjects;

	void Start() {
		// The list is created in Start, so the Add methods and Reset rely on Start having run
		// first.
		_tempObjects = new List<GameObject>();
		
		if (airports.Length == 0) {
			Debug.LogError("World > no airports have been defined");
			return;
		}
	}

	public GameObject defaultAirport {
		get {
			if (airports.Length == 0) return null;
			return airports[0];
		}
	}
	
	public Player CreatePlane(DroneType drone) {
		Debug.Log("GameRoot > create plane " + drone);
		 
		GameObject planeObj;
		switch (drone) {
			case DroneType.GlobalHawk:
				planeObj = (GameObject)Instantiate(Resources.Load("drones/GlobalHawk"));
				break;
			case DroneType.Predator:
				planeObj = (GameObject)Instantiate(Resources.Load("drones/Predator"));
				break;
			case DroneType.Reaper:
				// Reaper, X47 and AGM158 load from the drones_pro folder; the other types load
				// from drones.
				planeObj = (GameObject)Instantiate(Resources.Load("drones_pro/Reaper"));
				break;
			case DroneType.X47:
				planeObj = (GameObject)Instantiate(Resources.Load("drones_pro/X47"));
				break;
			case DroneType.AGM158:
				planeObj = (GameObject)Instantiate(Resources.Load("drones_pro/AGM158"));
				break;
			default:
				// Unknown types log an error and return null, and GameRoot.CreatePlane stores that
				// null as the player.
				Debug.LogError("GameRoot > create place failed, drone type not implemented (" + drone + ")");
				return null;
		}

		Player plane = planeObj.GetComponent<Player>();
		
		Debug.Log("GameRoot > new player object : " + GameRoot.instance.player);
		
		return plane;
	}
	
	public void Reset() {
		
		Player player = GameRoot.Player;
		if (player != null) {
			Destroy(player.gameObject);
		}
		
		GameRoot.instance.player = null;
		foreach (var tempObject in _tempObjects) {
			// Entries whose objects were already destroyed elsewhere compare equal to null in
			// Unity and are skipped.
			if (tempObject != null) {
				Destroy(tempObject);
			}
		}
		_tempObjects.Clear();
	}
	
	public GameObject AddPlaneExplosion(Vector3 explosionPoint) {
		GameObject explosionObj;
		// A player-specific explosion prefab takes precedence over the default one; this step
		// needs a current player.
		if (GameRoot.Player.customExplosion == null) {
			explosionObj = (GameObject)Instantiate(Resources.Load("fx/PlaneExplosion"));
		} else {
			explosionObj = (GameObject)Instantiate(GameRoot.Player.customExplosion);
		}
			
		explosionObj.transform.position = explosionPoint;
		_tempObjects.Add(explosionObj);
		
		return explosionObj;
	}

	public GameObject AddVillageExplosion(Vector3 explosionPoint) {
		GameObject explosionObj = (GameObject)Instantiate(Resources.Load("fx/VillageExplosion"));
		explosionObj.transform.position = explosionPoint;
		_tempObjects.Add(explosionObj);

		return explosionObj;
	}
	
	public GameObject AddPlaneSmoke(Vector3 smokePoint)
	{
		GameObject smokeObj = (GameObject)Instantiate(Resources.Load("fx/PlaneSmoke"));
		smokeObj.transform.position = smokePoint;
		_tempObjects.Add(smokeObj);

		return smokeObj;
	}
	
	public bool CheckValidAirport(Vector3 position) {
		
		foreach (GameObject airport in this.airports) {
			// Only x and z are tested against the airport collider's bounds, so height is ignored:
			// with bounds of x 0 to 100 and z 0 to 50, the point (50, 300, 20) counts as valid.
			Bounds bounds = airport.collider.bounds;
			if (position.x >= bounds.min.x) {
				if (position.x <= bounds.max.x) {
					if (position.z >= bounds.min.z) {
						if (position.z <= bounds.max.z) {
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
}
