/*
 * Applies the material that matches gameplay.count, 0 to 2, to this object's renderer once at
 * Start; any other value leaves the material unchanged.
 */
using UnityEngine;

public class InAppSinglePlayerController : MonoBehaviour {

	public Material firstChoice;
	public Material SecondChoice;
	public Material ThirdChoice;
	void Start () {

		if(gameplay.count == 0)
		{
			gameObject.GetComponent<Renderer>().material = firstChoice;
		}
		else if(gameplay.count == 1)
		{
			gameObject.GetComponent<Renderer>().material = SecondChoice;
		}
		else if(gameplay.count == 2)
		{
			gameObject.GetComponent<Renderer>().material = ThirdChoice;
		}
	
	}
}
