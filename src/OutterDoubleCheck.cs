/*
 * Hides a room's items six seconds after SwitchOffRoom is called, unless the player enters this
 * trigger first, which cancels the pending hide and turns the items back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OutterDoubleCheck : MonoBehaviour {
    bool count;

    public GameObject RoomItems;
    bool PlayerEntered;
    float time = 10;
    Coroutine disableRoutine;

    public void SwitchOffRoom()
    {
        // A second call overwrites the stored handle, so entering the trigger can cancel only the
        // latest routine.
        disableRoutine = StartCoroutine(DisableAllItems());
    }

    IEnumerator DisableAllItems()
    {

        yield return new WaitForSeconds(6);
        RoomItems.SetActive(false);

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {

            if (disableRoutine != null)
            {
                StopCoroutine(disableRoutine);
                disableRoutine = null;
            }
            if (!RoomItems.activeInHierarchy)
            {
                RoomItems.SetActive(true);

            }
        }

    }
}
