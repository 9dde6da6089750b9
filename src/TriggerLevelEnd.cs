/*
 * Trigger that either finishes a level or advances it. In LEVEL_END mode it detects the player by
 * tag or by layer, freezes the player's Rigidbody and calls Success on the parent LevelManager. In
 * LEVEL_MANAGER mode either test is accepted, and it calls Triggered through the reference found
 * in Awake.
 */
using UnityEngine;

public class TriggerLevelEnd : MonoBehaviour {
    /// <summary>
    /// Layer index checked in layer mode and in LEVEL_MANAGER mode.
    /// </summary>
    const int PLAYER = 10;
	public enum DetectionBase{
		TAG,
		LAYER
	} 
	public enum CallType{
		LEVEL_END,
		LEVEL_MANAGER
	}
    public DetectionBase detectionBase;
    public CallType callType;
    
    public string m_Tag = "Player";

    public GameObject particles;

    EnterIntoTrigger enteredIntoTrigger = null;
	// Use this for initialization
	void Awake () {
		// Needs a LevelManager on this object or on a parent before LEVEL_MANAGER mode can call
		// Triggered.
		enteredIntoTrigger = gameObject.GetComponentInParent<LevelManager>();
    }
	
    void OnTriggerEnter(Collider other)
    {

    	if (callType.Equals(CallType.LEVEL_END)){
    		if (detectionBase.Equals(DetectionBase.TAG))
        	{
            	if (other.gameObject.CompareTag(m_Tag))
            	{
            	    if (particles != null)
            	    {
                		particles.SetActive(false);
            	    }
            	    // A collider on a child object may have no Rigidbody of its own, so the
            	    // nearest body up the hierarchy is frozen instead.
            	    if (other.gameObject.GetComponent<Rigidbody>() != null)
            	    {
                		other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            	    }
            	    else
            	    {
                		other.gameObject.GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            	    }
                	 Utiltiy.LevelState.ArrowNotNeeded();
                	gameObject.GetComponentInParent<LevelManager>().Success();
            	}
        	}
        	else if (detectionBase.Equals(DetectionBase.LAYER))
        	{
            	if (other.gameObject.layer == PLAYER)
            	{
                	if (particles != null)
                	{
                	    particles.SetActive(false);
                	}
                	// In layer mode, the Rigidbody must be on the entering object itself.
                	other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                	Utiltiy.LevelState.ArrowNotNeeded();
                	gameObject.GetComponentInParent<LevelManager>().Success();

            	}
        	}
    	}else if (callType.Equals(CallType.LEVEL_MANAGER)){
    		if (other.gameObject.layer == PLAYER || other.gameObject.CompareTag(m_Tag)){
    			if (particles != null){
    				particles.SetActive(false);
    			}
                print("Triggered");
                Utiltiy.LevelState.ArrowNotNeeded();
    			enteredIntoTrigger.Triggered();
    		}
    	}

       

    }
}
