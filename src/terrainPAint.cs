/*
 * Each frame, while RCCINPUTS.KMH is above 1 and the GameController reports the tractor on the
 * field, spawns a copy of backTexture at the back object's position and rotation.
 */
using UnityEngine;

public class terrainPAint : MonoBehaviour {
	public GameObject player;
	public GameObject back;
	public GameObject backTexture;
	public bool IsPainting;
	public RCCDashboardInputs RCCINPUTS;
	public GameController gameController;
	// Use this for initialization
	void Start () {
		// Replaces any inspector-assigned controller, so an object tagged Player with a
		// GameController must exist before Start.
		gameController = GameObject.FindWithTag ("Player").GetComponent<GameController> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log ("KMH=="+RCCINPUTS.KMH);
		if (RCCINPUTS.KMH > 1 && gameController.IsTractorOnField) {

			Debug.Log ("Cultivating");
			// One copy per frame, so the count follows the frame rate: at 60 fps that is 60 copies
			// a second.
			Instantiate (backTexture, back.transform.position, back.transform.rotation);
		}
	}
	public void paint(bool IsPaint){
		if (IsPaint) {
			IsPainting = true;

		}
		else if(!IsPaint) {
			IsPainting = false;
		}
	}
}
