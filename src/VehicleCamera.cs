using UnityEngine;

/// <summary>
/// Follows the chosen player: inAppPurchaseController sets the target, and the camera turns to it
/// each frame.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.LookAt (target.position);
		}
	}
}
