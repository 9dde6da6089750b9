/*
 * Drives the player's pick-up, place, extinguish and cooking actions. pickItem triggers call the
 * PlayerMovementListener methods to store the pending item, marker position and animation, and
 * PickUpItem then plays the action. For pick-ups and MakeItem, FixedUpdate waits on the
 * animation's normalized time before swapping props and telling the level trigger. Per-level
 * outcomes branch on LevelState.CurrentLevel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;
using Utiltiy;

/// <summary>
/// Callbacks a trigger uses to hand the player the next action. Animation 1 selects the knock
/// trigger and 2 selects the pick trigger in PickUpItem.
/// </summary>
public interface PlayerMovementListener
{
	void PlayerPosition(Vector3 position);
	void ItemToPickUp(GameObject item, int Animation);
	void PlaceItem(Vector3 position, int Animation);
	void ThrowParticles(GameObject parent, Vector3 position, int Animation);
}
public class PlayerMovement : MonoBehaviour, PlayerMovementListener {
	
	private Vector3 m_Position;
	
	
	private Animator m_Animator;
	private int m_Animation;
	private AnimatorStateInfo m_AnimatorState;

	public GameObject m_PickUpButton;
	public GameObject m_MakeItemButton;
	/// <summary>
	/// The world object being acted on, set by ItemToPickUp and ThrowParticles but not by
	/// PlaceItem, so a placement acts on the item picked up earlier.
	/// </summary>
	private GameObject m_Item;
	public GameObject m_Book;
	public GameObject m_Pan;
	public GameObject m_Bowl;
	public GameObject m_Knife;
	public GameObject m_FireEx;

	public GameObject m_Cloth;
	public GameObject m_Cheese;


	private Quaternion handRotation;
	/// <summary>
	/// Found on the placed Pan in levels 2 and 7, and shown when making the item finishes.
	/// </summary>
	private GameObject m_Noddles;

	public LevelManager levelManager;
	private EnterIntoTrigger trigger;
	private Quaternion PlayerRotation;
	/// <summary>
	/// The fraction of the current clip, from 0 to 1, that must pass before a pick-up completes in
	/// FixedUpdate.
	/// </summary>
	private float normalizeTime;
	private bool placeItem;
	private bool pickingUp;
	private bool makingItem;
	private bool throwParticles;
	void PlayerMovementListener.PlayerPosition (Vector3 position) {
		m_Position = position;
	}
	void PlayerMovementListener.ItemToPickUp (GameObject item, int Animation) {
		
		m_Animation = Animation;
		m_Item = item;
	}
	void PlayerMovementListener.PlaceItem (Vector3 position, int Animation) {
		
		placeItem = true;
		m_Animation = Animation;
		m_Position = position;
	}
	void PlayerMovementListener.ThrowParticles (GameObject parent, Vector3 position, int Animation) {
		
		throwParticles = true;
		m_Item = parent;
		m_Position = position;
		m_Animation = Animation;

	}
	void Awake()
	{
		m_Animator = GetComponent<Animator> ();
		// LevelManager is assignable to EnterIntoTrigger; the same object is also used directly
		// for level-specific objects and the fire.
		trigger = levelManager;
	}

	void FixedUpdate()
	{
			// Polled every physics step until the layer-0 state reaches normalizeTime. With 0.4
			// from PickUpItem, the swap happens once the knock or pick clip is 40% through.
			if (pickingUp) {
				m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo (0);
				if (m_AnimatorState.normalizedTime >= normalizeTime) {

					// The item's name picks which held copy to show, and Book1 and book both map
					// to m_Book. An unmatched name shows nothing but still finishes below.
					if (m_Item.name.Equals ("Book1") || m_Item.name.Equals ("book")) {
					Debug.Log ("Book Detected");
						m_Book.SetActive (true);
					m_Item.SetActive(false);
				}
					else if (m_Item.name.Equals ("Pan")) {
						m_Pan.SetActive (true);
					m_Item.SetActive(false);
				}
				
					else if (m_Item.name.Equals ("Bowl")) {
						m_Bowl.SetActive (true);
					m_Item.SetActive(false);
				}
					else if (m_Item.name.Equals ("knife")) {
						m_Knife.SetActive (true);
					m_Item.SetActive(false);
				}
					else if (m_Item.name.Equals ("fireex")) {
						m_FireEx.SetActive (true);
					m_Item.SetActive(false);
				}
					else if (m_Item.name.Equals ("dirtycloth")) {
						m_Cloth.SetActive (true);
					m_Item.SetActive(false);
				}
				else if (m_Item.name.Equals("cheese"))
					{
						m_Cheese.SetActive (true);

						m_Item.SetActive(false);
					}
					pickingUp = false;
					// Level 1 counts the pick-up as success. Levels 2 to 5 and 7 to 10 hide the
					// item's first child and report a trigger, and level 6 only reports it.
					if (LevelState.CurrentLevel == 1) {
						trigger.TriggerSuccess ();
				}

                    else if (LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 3 || LevelState.CurrentLevel == 4 ||
                        LevelState.CurrentLevel == 5 || LevelState.CurrentLevel == 7 || LevelState.CurrentLevel == 8
                        || LevelState.CurrentLevel == 9 || LevelState.CurrentLevel == 10) {
					m_Item.transform.GetChild (0).gameObject.SetActive (false);
					trigger.Triggered ();

				}
					else if (LevelState.CurrentLevel == 6) {
					trigger.Triggered ();
				}

			}


			
		}
		else if (makingItem) {

			m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo (0);
			// Making completes at 80% of the make clip. Levels 2 and 7 succeed and reveal
			// m_Noddles.
			if (m_AnimatorState.normalizedTime >= 0.8f) {
				makingItem = false;
				if (LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 7) {
					trigger.TriggerSuccess ();
					m_Noddles.SetActive (true);
				}
				else if (LevelState.CurrentLevel == 3 || LevelState.CurrentLevel == 4 || LevelState.CurrentLevel == 8 || LevelState.CurrentLevel == 9) {
					trigger.TriggerSuccess ();
				}

			}
		}
	
	}
	
	/// <summary>
	/// Hides the pick-up button that pickItem showed, then runs the pending action. Placement takes
	/// priority over extinguishing, which takes priority over picking up m_Item.
	/// </summary>
	public void PickUpItem () {
		m_PickUpButton.SetActive (false);
		if (placeItem) {
			normalizeTime = 0.8f;
			
			// Both placement animations drop the carry pose before firing their trigger.
			if (m_Animation == 1) {
				m_Animator.SetBool ("carry", false);
				m_Animator.SetTrigger ("knock");
				
			}
			else if (m_Animation == 2) {
				m_Animator.SetBool ("carry", false);
				m_Animator.SetTrigger ("pick");
			}
			// Each branch shows the world item at the marker with identity rotation and hides a
			// held copy. Knife and cheese are set 50 units along each axis from the marker.
			if (m_Item.name.Equals ("Pan")) {
				m_Item.SetActive (true);
				m_Pan.SetActive (false);
				m_Item.transform.position = m_Position;
				
				m_Item.transform.rotation = Quaternion.identity;
				
			}
			else if (m_Item.name.Equals ("Bowl")) {
				m_Item.SetActive (true);
				m_Bowl.SetActive (false);
				m_Item.transform.position = m_Position;
				
				
				
				m_Item.transform.rotation = Quaternion.identity;
				
			}
			else if (m_Item.name.Equals ("knife")) {
				m_Knife.SetActive (false);
				m_Item.SetActive (true);
				m_Item.transform.position = m_Position + new Vector3(50, 50, 50);
				
				m_Item.transform.rotation = Quaternion.identity;
			}
			else if (m_Item.name.Equals ("dirtycloth")) {
				m_Knife.SetActive (false);
				m_Item.SetActive (true);
				m_Item.transform.position = m_Position;
				m_Item.transform.rotation = Quaternion.identity;
			}
			else if (m_Item.name.Equals("cheese")) {
				m_Cheese.SetActive (false);
				m_Item.SetActive (true);
				m_Item.transform.position = m_Position + new Vector3(50, 50, 50);
				
				m_Item.transform.rotation = Quaternion.identity;
			}
			
			// Levels 2 and 7 keep the Pan's noodles for MakeItem and show the make button after
			// two seconds. Levels 3, 4, 8 and 9 succeed at once, and level 6 succeeds after a
			// two-second wash.
			if (LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 7) {
				if (m_Item.name.Equals ("Pan")) {
					m_Item.SetActive (true);
					m_Pan.SetActive (false);
					m_Noddles = m_Item.transform.GetChild (1).transform.GetChild (0).gameObject;
					
				}
				StartCoroutine(showMakeItemButton());
			}
			else if (LevelState.CurrentLevel == 3 || LevelState.CurrentLevel == 4 || LevelState.CurrentLevel == 8 || LevelState.CurrentLevel == 9) {
				trigger.TriggerSuccess ();
			}
			else if (LevelState.CurrentLevel == 6) {
				print(m_Item.name);
				if (m_Item.name.Equals ("dirtycloth")) {
					m_Cloth.SetActive (false);
					m_Item.SetActive (false);
				
					// In level 6, placing the cloth hides a nested child under the level object's
					// second child and shows that child's second child.
					if (levelManager.getLevelSpecifics () != null) {
						GameObject t = levelManager.getLevelSpecifics ();
						t.transform.GetChild (1).transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
						t.transform.GetChild (1).transform.GetChild (1).gameObject.SetActive (true);
					}
				}
				
				StartCoroutine (Washing ());
			}
		}
		else if (throwParticles) {

			normalizeTime = 0.8f;
			
			if (m_Animation == 1) {
				m_Animator.SetBool ("craft", true);
			}
			// Aims the extinguisher's first child at the target marker and shows it. In levels 5
			// and 10, PutOutFire ends it after three seconds.
			m_FireEx.transform.GetChild(0).transform.LookAt(m_Position);
			m_FireEx.transform.GetChild(0).gameObject.SetActive(true);
			if (LevelState.CurrentLevel == 5 || LevelState.CurrentLevel == 10) {
				StartCoroutine (PutOutFire());
			}	
		}

		else if (m_Item != null) {
			
			normalizeTime = 0.4f;
			
			if (m_Animation == 1) {
				m_Animator.SetTrigger ("knock");
				
			}
			else if (m_Animation == 2) {
				m_Animator.SetTrigger ("pick");
			}
			// In level 6, starting a pick-up hides the level object's fifth child and shows its
			// fourth.
			if (LevelState.CurrentLevel == 6) {
				
				if (levelManager.getLevelSpecifics () != null) {
					GameObject x = levelManager.getLevelSpecifics ();
					x.transform.GetChild (4).gameObject.SetActive (false);
					print(x.transform.GetChild (4).gameObject.name);
					x.transform.GetChild (3).gameObject.SetActive (true);
				}
			}
			pickingUp = true;
		}
	}
	
	IEnumerator showMakeItemButton()
	{
		yield return new WaitForSeconds (2);
		m_MakeItemButton.SetActive (true);
	}
	
	IEnumerator Washing()
	{
		yield return new WaitForSeconds (2);
		trigger.TriggerSuccess ();
	}
	
	/// <summary>
	/// After three seconds, hides the fire if one exists, ends the spray pose and effect, and
	/// reports success.
	/// </summary>
	IEnumerator PutOutFire()
	{
		yield return new WaitForSeconds (3);
		if (levelManager.getFire () != null) {
			levelManager.getFire ().SetActive (false);
		}
		m_Animator.SetBool ("craft", false);
		m_FireEx.transform.GetChild(0).gameObject.SetActive(false);
		trigger.TriggerSuccess ();
		
	}
	/// <summary>
	/// Only levels 2 and 7 set makingItem, so only there does the make clip lead to success in
	/// FixedUpdate.
	/// </summary>
	public void MakeItem () {
		m_MakeItemButton.SetActive (false);
		m_Animator.SetTrigger ("make");
		
		if (LevelState.CurrentLevel == 2 || LevelState.CurrentLevel == 7) {
			makingItem = true;
		}
		
	}
}
