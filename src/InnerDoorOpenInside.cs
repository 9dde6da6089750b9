/*
 * Inside half of a door between two rooms. When the player passes, it opens the door, turns off
 * dCheck and turns on innerDCheck, and shows the next room's items. Five seconds later it closes
 * the door, restores the outside trigger and collider, and hides the previous room's items.
 */
using UnityEngine;
using System.Collections;

public class InnerDoorOpenInside : MonoBehaviour {

	private Animator m_Animator;
	public GameObject dCheck;
	public GameObject innerDCheck;
	public GameObject previousRoomItems;
	public GameObject nextRoomItems;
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
			dCheck.SetActive (false);
			innerDCheck.SetActive (true);
			nextRoomItems.SetActive (true);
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
		previousRoomItems.SetActive (false);
	}
}
