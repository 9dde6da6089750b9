using UnityEngine;

/// <summary>
/// Sits on the game manager object beside inAppPurchaseController; LevelManager sets its fail flag
/// and shows the start pop-up through it.
/// </summary>
public class GameManagerMaster : MonoBehaviour {

	public bool isfailed = false;
	public GameObject m_StartPopUp;

	public void ShowStartPopUp () {
		m_StartPopUp.SetActive (true);
	}
}
