/*
 * Contract for objects that report the wind vector at a world position.
 */
using UnityEngine;

public interface GWindInterface {
	Vector3 windAtImplementation(Vector3 position);
}
