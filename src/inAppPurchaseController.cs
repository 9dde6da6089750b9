/*
 * In Awake, activates one of three vehicle choices by gameplay.count and hides the other two. It
 * points the VehicleCamera at the chosen vehicle and shows that vehicle's button set, and
 * getCurrentChoice returns it.
 */
using UnityEngine;
using Utiltiy;

public class inAppPurchaseController : MonoBehaviour {

	// FirstCar
	public GameObject FirstChoice;

	// Second Car
	public GameObject SecondChoice;

	//Third Car
	public GameObject ThirdChoice;

	public GameObject PlayerCam;

	public GameObject buttonsForFC;

	public GameObject buttonsForSC;

	public GameObject buttonsForTC;

	/// <summary>
	/// Set only by the three matching count branches in Awake.
	/// </summary>
	private GameObject CurrentChoice;

	void  Awake () {
			if(gameplay.count == 0)
			{
				FirstChoice.SetActive (true);
				CurrentChoice = FirstChoice;
				SecondChoice.SetActive (false);
				ThirdChoice.SetActive (false);
				PlayerCam.GetComponent<VehicleCamera>().target = FirstChoice.transform;
				buttonsForFC.SetActive(true); 
			}
			else if(gameplay.count == 1)
			{
				SecondChoice.SetActive (true);
				CurrentChoice = SecondChoice;
				FirstChoice.SetActive (false);
				ThirdChoice.SetActive (false);
				PlayerCam.GetComponent<VehicleCamera>().target = SecondChoice.transform;
				buttonsForSC.SetActive(true);
			}
			else if(gameplay.count == 2)
			{
				ThirdChoice.SetActive (true);
				CurrentChoice = ThirdChoice;
				FirstChoice.SetActive (false);
				SecondChoice.SetActive (false);
				PlayerCam.GetComponent<VehicleCamera>().target = ThirdChoice.transform;
				buttonsForTC.SetActive(true);

			}
			else
			{
				// For counts outside 0 to 2, the first choice and its buttons are shown, but
				// CurrentChoice stays unset and the camera target is left untouched, so
				// getCurrentChoice returns null.
				FirstChoice.SetActive (true);
				SecondChoice.SetActive (false);
				ThirdChoice.SetActive (false);
				buttonsForFC.SetActive(true);
			}
	
	}

	public GameObject getCurrentChoice()
	{
		return CurrentChoice;
	}
}
