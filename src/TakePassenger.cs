/*
 * Handles a pickup point. When an object tagged PlayerCar enters, it fades out a black screen,
 * swaps the helper for the passenger, points LevelState at the end position and disables itself.
 * An object on layer 10 instead gets a message to come back with a vehicle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TakePassenger : MonoBehaviour
{

    public GameObject particles, helpingMale, endPosition, startCanvas, BlackPanel, male;
    public Text startText;
    public Image blackScreen;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerCar")
        {
            BlackPanel.SetActive(true);
            // Run on the black screen, as deactivating this object below would stop it.
            blackScreen.StartCoroutine(fadeOut());
            helpingMale.SetActive(false);
            if (male != null){
                male.SetActive(true);
            }
            particles.SetActive(false);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            endPosition.SetActive(true);
            Utiltiy.LevelState.pointer = endPosition.transform.position;
            this.gameObject.SetActive(false);
        }else if (other.gameObject.layer == 10){
            startText.text = "Come with a bike or Car";
            startCanvas.SetActive(true);
        }
    }


    IEnumerator fadeOut(){
        // The fade runs over two seconds, matched by the wait before the panel is hidden.
        blackScreen.CrossFadeAlpha(0.0f, 2.0f, false);
        yield return new WaitForSeconds(2);
        BlackPanel.SetActive(false);
    }

}
