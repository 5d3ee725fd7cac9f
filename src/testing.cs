/*
 * Moves a loader from keys: left and right arrows, or the IsRight and IsLeft flags, spin
 * LoaderBase, and up and down tilt loaderFront about its local x axis, with resets at preset
 * angles. The limits used by the down key are computed once in Start from LocalEulerXUpward.
 */
using UnityEngine;

public class testing : MonoBehaviour {
	public bool IsRight;
	public bool IsLeft;
	public bool IsUp;
	public bool IsDown;
	public GameObject LoaderBase;
	public GameObject loaderFront;
	public float RotationSpeed;
	public float LocalEulerXUpward;
	public float LocalEulerXDownWard;
	private  float localUpwardPlus2;
	private float localDownWardMinus1;
	private float LocalUpWardMinus1;
	public Vector3 ReasetMaxVector = new Vector3(89,0,0);
	public Vector3 ReasetMinVector = new Vector3(1,0,0);
	// Use this for initialization
	void Start () {
		// Computed only in Start, so later changes to LocalEulerXUpward are not picked up.
		localUpwardPlus2 = LocalEulerXUpward + 2;
		localDownWardMinus1 = LocalEulerXDownWard - 1;
		LocalUpWardMinus1 = LocalEulerXUpward -1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey ("right") || IsRight == true) {
			// Turns RotationSpeed degrees per frame, so speed depends on frame rate: 2 at 60 fps
			// is 120 degrees a second.
			LoaderBase.transform.Rotate (Vector3.forward, RotationSpeed);
		}
		if (Input.GetKey ("left") || IsLeft == true) {
			LoaderBase.transform.Rotate (Vector3.back, RotationSpeed);
		}
		if (Input.GetKey ("up")) {
		
			if (loaderFront.transform.localEulerAngles.x < 90) {
				// x must be above 0 to rise, and the default ReasetMinVector sets x to 1, so
				// rising can start again after a reset.
				if (loaderFront.transform.localEulerAngles.x > 0) {
				
					loaderFront.transform.Rotate (Vector3.right, RotationSpeed);
				}
			}
			// Tilting below 0 makes x read near 360, for example 359.5; this maps it back to
			// ReasetMinVector.
			if (loaderFront.transform.localEulerAngles.x >= 359) {
				Debug.Log ("bbb");
				loaderFront.transform.localEulerAngles = ReasetMinVector;
				}
			}
		if (Input.GetKey ("down")) {
			
			if (loaderFront.transform.localEulerAngles.x < 90) {
				
				loaderFront.transform.Rotate (Vector3.left, RotationSpeed);
			}
			// With LocalEulerXUpward = 60, any x strictly between 59 and 62 after this frame's
			// step is replaced by ReasetMaxVector.
			if (loaderFront.transform.localEulerAngles.x < localUpwardPlus2) {
				if (loaderFront.transform.localEulerAngles.x > LocalUpWardMinus1) {
					Debug.Log ("aaa");
					loaderFront.transform.localEulerAngles = ReasetMaxVector;
				}
			}

		}

		Debug.Log ("Eular X=="+loaderFront.transform.localEulerAngles.x);


	}

	/// <summary>
	/// Sets IsRight to the argument, so callers can hold right rotation on without the key.
	/// </summary>
	public void right(bool right){
		if (right) {
			IsRight = true;
		
		} 
		else {
			
			IsRight = false;
		}



	}
	public void left(bool left){
		if (left) {
			IsLeft = true;

		} 
		else {

			IsLeft = false;
		}



	}
	
}
