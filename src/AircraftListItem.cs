/*
 * Shows the Lock child only for non-free items in the free version.
 */
using UnityEngine;

public class AircraftListItem : MonoBehaviour {
    public DroneType droneType;
    public bool isFree = true;

    void Start() {
        GameObject proLabel = transform.FindChild("Lock").gameObject;
        proLabel.SetActive(!isFree && GameRoot.isFreeVersion);
    }
}
