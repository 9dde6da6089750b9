/*
 * Keeps the walk animation on until the character comes within one unit of the stopping point
 * captured at Start. It then stops walking and disables this component, so Update no longer runs.
 */
using UnityEngine;

public class FriendController : MonoBehaviour {
	private Animator m_Animator;
	public GameObject m_StoppingPoint;
	private bool walking = true;
	private Vector3 stopPoint;
	private float RMDist;
	// Use this for initialization
	void Start () {
		m_Animator = GetComponent<Animator> ();
		m_Animator.SetBool ("walk", true);
		stopPoint = m_StoppingPoint.transform.position;

	
	}

	// Update is called once per frame
	void Update () 
	{
		RMDist = Vector3.Distance(this.transform.position,stopPoint);
		if (RMDist < 1.0f && walking) {
			m_Animator.SetBool ("walk", false);
			walking = false;
			this.enabled = false;
		}
	
	}
}
