/*
 * Runs when the player passes a door's inside trigger. It plays the animator's inside state, hides
 * the sibling Outside trigger and lets the player through a solid parent collider. Five seconds
 * later shutDoor closes the door, restores that trigger and collider, and deactivates the room's
 * items.
 */
using UnityEngine;
using System.Collections;

public class DoorOpenInside : MonoBehaviour {

	private Animator m_Animator;
	public GameObject RoomItems;
	private BoxCollider boxcollider;
	private Transform outsideObject;
	void Start () {
		m_Animator = GetComponentInParent<Animator> ();
		boxcollider = GetComponentInParent<BoxCollider>();
		outsideObject = transform.parent.FindChild("Outside");

	}
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag ("Player")) {
			m_Animator.SetBool ("inside", true);
			outsideObject.gameObject.SetActive(false);
			StartCoroutine(shutDoor());
			if(!boxcollider.isTrigger)
			{
				boxcollider.enabled = false;
			}



		}
	}
	IEnumerator shutDoor()
	{
		yield return new WaitForSeconds (5);
		m_Animator.SetBool ("inside", false);
		outsideObject.gameObject.SetActive(true);
		boxcollider.enabled = true;
		RoomItems.SetActive (false);
	}



}
