using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trigger zone that tells the player's PlayerMovement what action is available and shows the
/// matching button.
/// </summary>
public class pickItem : MonoBehaviour 
{
	
    public GameObject item;

    public Button[] pickup;
    /// <summary>
    /// 1 plays the "knock" (lift) trigger and 2 plays "pick" (squat) in PlayerMovement.
    /// </summary>
    [Range(1, 2)]
    public int m_Animation;
    public bool placeItem;
    public bool pickupItem;
	public bool throwParticles;
    public bool requirePosition;
    private PlayerMovementListener listener;


    /*
     * 
     * pickupItem Animations
     * 1.Lift Animation
     * 2. Squat Animation
     * 
     * 
     */


	void OnTriggerEnter (Collider other) {

		//When Player enters trigger 
		if (other.gameObject.CompareTag ("Player")) {

            // Only one mode applies, checked in order pick-up, place, throw.
            if (pickupItem) {
                //controller on how player knows if they entered the object to pick up and converting to player to be able to pick up object
                listener = other.gameObject.GetComponent<PlayerMovement>();
                //pick up handle 
                listener.ItemToPickUp(item, m_Animation);
                //stopping point of player for animation to fit
                if (requirePosition) {
                    // The first child marks the stop position, so requirePosition and the other
                    // modes need that child.
                    Vector3 position = gameObject.transform.GetChild(0).gameObject.transform.position;
                    listener.PlayerPosition(position);
                }

                //pick up button on screen since player entered object trigger
                pickup[gameplay.count].gameObject.SetActive(true);

            }
            else if(placeItem)
            {
                listener = other.gameObject.GetComponent<PlayerMovement>();
                Vector3 position = gameObject.transform.GetChild(0).gameObject.transform.position;
                listener.PlaceItem(position, m_Animation);
                pickup[gameplay.count].gameObject.SetActive(true);
            }

			else if(throwParticles){
				listener = other.gameObject.GetComponent<PlayerMovement>();
				Vector3 position = gameObject.transform.GetChild(0).gameObject.transform.position;
				listener.ThrowParticles(gameObject,position, m_Animation);
				pickup[gameplay.count].gameObject.SetActive(true);
			}
		}
	}
}
