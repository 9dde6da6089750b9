/*
 * Decides whether the player really entered a room after its door opened. StartCountDown starts a
 * ten-second timer, and if it runs out before the player touches this trigger, the room items are
 * hidden. Reaching the trigger in time just stops the timer, and both outcomes disable this
 * component.
 */
using UnityEngine;

public class DoubleCheck : MonoBehaviour {

	public GameObject RoomItems;
	private bool PlayerEntered;
	private bool count;
	private float time=10.0f; 

	void Start () {
	
	}

	public void StartCountDown()
	{
		count = true;
		PlayerEntered = false;
	}
	// Update is called once per frame
	void Update () {
		if (count) {
			// The -1 floor stops the countdown after it expires, so time stays below zero for the
			// checks that follow.
			if(time >-1.0f)
				time -= Time.deltaTime;
		}

		if (!PlayerEntered) {
			if(time < 0.0f)
			{
				print("Update Items Off.");
				RoomItems.SetActive (false);
				count = false;
				// Resetting to 10 lets the next StartCountDown run a full period.
				time = 10.0f;
				GetComponent<DoubleCheck>().enabled = false;
			}
		}
	}

	void OnTriggerEnter (Collider other) {

		if (other.gameObject.CompareTag ("Player")) {
		  PlayerEntered = true;
		  if(time< 0.0f)
		  {
		  	print("Items Off.");
			RoomItems.SetActive (false);
			count = false;
			time = 10.0f;
			GetComponent<DoubleCheck>().enabled = false;
		   
		  }
		  else if(time > 0.0f)
		  {
		  	count = false;
			time = 10.0f;
			GetComponent<DoubleCheck>().enabled = false;
		  }
}
}
}
