using UnityEngine;

public class RotateAroundObject : MonoBehaviour {
    public Transform player;
    public Vector3 axis;
    public float angle;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The angle is applied once per frame, not per second, so speed depends on frame rate. An
        // angle of 1 at 60 fps gives 60 degrees per second.
        transform.RotateAround(player.position, axis, angle);
	}
}
