/*
 * Spawns electricEffect at this object while its trigger touches a Concrete-tagged collider and
 * the dashboard's KMH is above 10; entering concrete clears isCrash and leaving it sets it.
 */
using UnityEngine;

public class sideEffects : MonoBehaviour {
	public RCCDashboardInputs inputs;
	public GameObject electricEffect;
	public bool isCrash;
	// Use this for initialization
	void Start () {
	
	}

	public void OnTriggerEnter(Collider col ){

		if (col.tag == "Concrete") {
			isCrash = false;
		}
	}
	public void OnTriggerStay(Collider col ){
		// Runs on every physics step of contact, so a new effect instance is made on each step
		// while the conditions hold.
		if (col.tag == "Concrete" && inputs.KMH > 10 &&!isCrash) {
			Instantiate (electricEffect, transform.position, transform.rotation);
			Debug.Log ("chingari koi bharky");
		}
	}
	public void OnTriggerExit(Collider col ){
		if (col.tag == "Concrete") {
			isCrash = true;
		}
	}
}
