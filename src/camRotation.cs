/*
 * Plays the race intro. The camera orbits the player while a four-step countdown image runs.
 * Afterwards AI cars are freed, the RCC_Camera is enabled and this component destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class camRotation : MonoBehaviour {
	private GameObject target;
	private GameObject[] AICars;
	public GameObject startGamePanel;
	public float ang = 15f;

	public Image img;
	public Sprite img1;
	public Sprite img2;
	public Sprite img3;
	public Sprite imggo;
	public GameObject StartImage;

	// Use this for initialization
	void Start () {

		target = GameObject.FindGameObjectWithTag("Player");
		StartImage.SetActive (false);
		// RCC_Camera is kept off so it does not fight the orbit in Update.
		gameObject.GetComponent<RCC_Camera> ().enabled = false;
		AICars = GameObject.FindGameObjectsWithTag ("Vehicle");
		// A zero delay runs StartCountdown once Start has finished, on a later frame.
		Invoke ("StartCountdown", 0.0f);

	}

	void Update () {
		// Orbits at ang degrees per second around the negative up axis, then faces the player.
		transform.RotateAround(target.transform.position, - Vector3.up, Time.deltaTime * ang);
		transform.LookAt(target.transform.position);
	}

	void StartCountdown(){
		StartCoroutine ("StartingGame");
	}

	/// <summary>
	/// Five one-second waits, so the race starts about five seconds after the countdown begins.
	/// </summary>
	IEnumerator StartingGame(){
		StartImage.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		img.sprite = img1;

		yield return new WaitForSeconds (1.0f);
		img.sprite = img2;
		yield return new WaitForSeconds (1.0f);
		img.sprite = img3;
		yield return new WaitForSeconds (1.0f);
		img.sprite = imggo;
		yield return new WaitForSeconds (1.0f);

		startGamePanel.SetActive (false);

		for (int i = 0; i < AICars.Length; i++) {
			// Clearing all constraints lets each car tagged Vehicle move.
			AICars[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}

		gameObject.GetComponent<RCC_Camera> ().enabled = true;
		// Destroying this component stops the orbit so the RCC_Camera alone controls the camera.
		Destroy (gameObject.GetComponent<camRotation> ());
	}






}
