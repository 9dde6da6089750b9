/*
 * Runs when the player enters through a door's outside trigger. It opens the door, hides the
 * inside trigger and this one, shows the room's items and starts their DoubleCheck countdown.
 * shutDoor then restores the door and both triggers five seconds later.
 */
using UnityEngine;
using System.Collections;

public class DoorOpenOutside : MonoBehaviour {

	private Animator m_Animator;
	private BoxCollider boxcollider;
	private Transform insideObject;
	public GameObject RoomItems;
	void Start () {
		m_Animator = GetComponentInParent<Animator> ();
		boxcollider = GetComponentInParent<BoxCollider>();
		// The parent's first child is taken as the inside trigger, so hierarchy order matters,
		// while DoorOpenInside finds its partner by the name Outside.
		insideObject = transform.parent.GetChild (0);

	}
	void OnTriggerEnter (Collider other) {
		print("Parent = "+transform.parent.name);
		if (other.gameObject.CompareTag ("Player")) {
			m_Animator.SetBool ("openDoor", true);
			insideObject.gameObject.SetActive(false);
			// Turning off this trigger's own collider stops the entry from firing again while the
			// door is open.
			GetComponent<BoxCollider>().enabled = false;
			RoomItems.SetActive(true);
			GameObject doubleCheck = RoomItems.transform.FindChild("DoubleCheck").gameObject;
			doubleCheck.GetComponent<DoubleCheck>().enabled = true;
			doubleCheck.GetComponent<DoubleCheck>().StartCountDown();
			StartCoroutine(shutDoor(other.gameObject));
			if(!boxcollider.isTrigger)
			{
				boxcollider.enabled = false;
			}
		
			
			
		}
	}
	IEnumerator shutDoor(GameObject player)
	{
		yield return new WaitForSeconds (2);
		// This runs once, two seconds in, and moves the player at most Time.deltaTime*2 units
		// toward the inside trigger.
		player.transform.position = Vector3.MoveTowards(player.transform.position, insideObject.position, Time.deltaTime*2);
		yield return new WaitForSeconds (3);
		
		m_Animator.SetBool ("openDoor", false);
		GetComponent<BoxCollider>().enabled = true;
		insideObject.gameObject.SetActive(true);
		boxcollider.enabled = true;

	}



}
