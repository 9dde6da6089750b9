/*
 * Moves the player between the kitchen and lawn areas behind a fade. The trigger object's name,
 * EnterLawn or EnterHouse, picks which area is shown, and the player is placed at the trigger's
 * first child. fadeOut then clears the black screen over two seconds after a one-second hold.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnterLawn : MonoBehaviour {

	public Image blackScreen;
	public GameObject kitchen;
	public GameObject lawn;

	void OnTriggerEnter (Collider other) {

		if (other.gameObject.CompareTag ("Player")) {
		    if(gameObject.name.Equals("EnterLawn"))
			{
				blackScreen.gameObject.SetActive(true);
				// A zero duration makes the screen opaque at once, hiding the area swap and the
				// teleport.
				blackScreen.CrossFadeAlpha (1.0f, 0.0f, true);
				kitchen.SetActive(false);
				lawn.SetActive(true);
			    other.gameObject.transform.position = gameObject.transform.GetChild(0).transform.position;
				
				StartCoroutine(fadeOut());
			}

			else if(gameObject.name.Equals("EnterHouse"))
			{
				blackScreen.gameObject.SetActive(true);
				blackScreen.CrossFadeAlpha (1.0f, 0.0f, true);
				kitchen.SetActive(true);
				lawn.SetActive(false);
			    other.gameObject.transform.position = gameObject.transform.GetChild(0).transform.position;
				StartCoroutine(fadeOut());
			}
				

		}
	}

	IEnumerator fadeOut()
	{
		yield return new WaitForSeconds(1.0f);
		blackScreen.CrossFadeAlpha (0.0f, 2.0f, true);
		yield return new WaitForSeconds (2.0f);
		blackScreen.gameObject.SetActive (false);
		
	}
	

}
