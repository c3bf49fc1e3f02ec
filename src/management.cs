/*
 * Boost sets the rigidbody's velocity to 50 along its forward direction and shows an indicator
 * that hides five seconds later.
 */
using UnityEngine;

public class management : MonoBehaviour {

	public GameObject BoostShow;

	public void Boost(){
		BoostShow.SetActive(true);
		// This replaces the current velocity rather than adding to it.
		gameObject.GetComponent<Rigidbody>().velocity = transform.forward * 50;
		Invoke ("HideBoost", 5.0f);
	}

	void HideBoost (){
		BoostShow.SetActive(false);
	}
}
