/*
 * Outside half of a door between two rooms, mirroring InnerDoorOpenInside. Entry opens the door,
 * hides the inside trigger and this one, activates dCheck instead of innerDCheck, shows the next
 * room and starts its DoubleCheck countdown. shutDoor nudges the player inward at two seconds,
 * then at five restores the door and triggers and hides the previous room.
 */
using UnityEngine;
using System.Collections;

public class InnerDoorOpenOutside : MonoBehaviour {

	private Animator m_Animator;
	private BoxCollider boxcollider;
	private Transform insideObject;
	public GameObject dCheck;
	public GameObject innerDCheck;
	public GameObject previousRoomItems;
	public GameObject nextRoomItems;
	void Start () {
		m_Animator = GetComponentInParent<Animator> ();
		boxcollider = GetComponentInParent<BoxCollider>();
		insideObject = transform.parent.GetChild (0);
		
	}
	void OnTriggerEnter (Collider other) {
		print("Parent = "+transform.parent.name);
		if (other.gameObject.CompareTag ("Player")) {
			m_Animator.SetBool ("openDoor", true);
			insideObject.gameObject.SetActive(false);
			GetComponent<BoxCollider>().enabled = false;
			dCheck.SetActive (true);
			innerDCheck.SetActive (false);
			nextRoomItems.SetActive (true);
			// The next room's items must hold a child named DoubleCheck with a DoubleCheck
			// component. It is re-enabled here because it disables itself after each check.
			GameObject doubleCheck = nextRoomItems.transform.FindChild("DoubleCheck").gameObject;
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
		player.transform.position = Vector3.MoveTowards(player.transform.position, insideObject.position, Time.deltaTime*2);
		yield return new WaitForSeconds (3);
		
		m_Animator.SetBool ("openDoor", false);
		GetComponent<BoxCollider>().enabled = true;
		insideObject.gameObject.SetActive(true);
		boxcollider.enabled = true;
		previousRoomItems.SetActive (false);
	}
	
}
