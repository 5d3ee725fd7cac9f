/*
 * Raises and lowers a lift along its local y between 0 and 1.8, from A and S or a slider set in
 * Start to 5 to 15 at 10, where 12 to 15 raises and 5 to 8 lowers; MainMenu loads the scene named
 * Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LifterController : MonoBehaviour {

    public GameObject lifterLift;
    public Slider LiftingSlider;
    // Use this for initialization
    void Start () {
        LiftingSlider.maxValue = 15;
        LiftingSlider.minValue = 5;
        LiftingSlider.value = 10;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.A)|| ( LiftingSlider.value >= 12 && LiftingSlider.value <=15))
        {
            if (lifterLift.transform.localPosition.y >= 0)
            {
                if (lifterLift.transform.localPosition.y <= 1.8f)
                {
                    // Translate moves one unit per second in the lift's own axes; at 60 frames per
                    // second a step from 1.79 reaches about 1.807, which the clamp below resets to
                    // 1.8 with x and z set to 0.
                    lifterLift.transform.Translate(Vector3.up * Time.deltaTime);
                }
            }

            if(lifterLift.transform.localPosition.y > 1.8f)
            {
                lifterLift.transform.localPosition = new Vector3(0, 1.8f, 0);
            }
        }

        if (Input.GetKey(KeyCode.S)|| ( LiftingSlider.value <= 8 && LiftingSlider.value >= 5))
        {
            if (lifterLift.transform.localPosition.y >= 0)
            {
                if (lifterLift.transform.localPosition.y <= 1.8f)
                {
                    lifterLift.transform.Translate(Vector3.down * Time.deltaTime);
                }
            }

            if (lifterLift.transform.localPosition.y < 0)
            {
                lifterLift.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("Main");
    }
}
