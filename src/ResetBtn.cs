using UnityEngine;

/// <summary>
/// Puts the player car upright and lifts it 3 units to recover it after a flip.
/// </summary>
public class ResetBtn : MonoBehaviour {
	private GameObject target;
	// Use this for initialization
	void Start () {
		// Finds the player only once, so the car tagged "Player" must exist at Start.
		target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {	

	
	}

	public void resetfunc(){
		target.transform.rotation = Quaternion.identity;
		target.transform.position = new Vector3 (target.transform.position.x, target.transform.position.y + 3, target.transform.position.z);
	}
}
