/*
 * Drives a rig with an upper and a lower inclined part and four levers that follow the upper part,
 * from keys or two sliders. Start sets both sliders to 5 to 15 at 10; Update treats 12 to 15 as
 * one direction, 5 to 8 as the other and values between as idle. Each part moves a fixed step per
 * frame, not scaled by Time.deltaTime, and is held between 70 and 89 degrees of local x by
 * snapping it back when a step passes a limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarrierControls : MonoBehaviour {

    public GameObject LeftLeverBig;
    public GameObject RightLeverBig;
    public GameObject LeftLeverSmall;
    public GameObject RightLeverSmall;
    public GameObject UpperInclined;
    public GameObject LowerInclined;
    public Slider UpperInclinedSlider;
    public Slider LowerInclinedSlider;
    // Use this for initialization
    void Start () {
        UpperInclinedSlider.maxValue = 15;
        UpperInclinedSlider.minValue = 5;
        // Starting at 10 lies in the idle band, above 8 and below 12, so nothing moves until a
        // slider or key is used.
        UpperInclinedSlider.value = 10;

        LowerInclinedSlider.maxValue = 15;
        LowerInclinedSlider.minValue = 5;
        LowerInclinedSlider.value = 10;
    }
	
	// Update is called once per frame
	void Update () {
        // Given the range set in Start, the tests against 15 and 5 always pass, so this case is A
        // held or a value of 12 or more.
        if (Input.GetKey(KeyCode.A)|| (UpperInclinedSlider.value >= 12 &&UpperInclinedSlider.value<=15))
        {
            if (UpperInclined.transform.localEulerAngles.x >= 70)
            {
                if (UpperInclined.transform.localEulerAngles.x <= 90)
                {
                    // Rotating about Vector3.left lowers local x by 0.25 per frame while the
                    // levers turn 0.4 and 0.6; the 76 steps from 89 to 70 give 30.4 and 45.6
                    // degrees, close to the 30 and 45 degree gaps between the lever poses snapped
                    // at the two limits.
                    UpperInclined.transform.Rotate(Vector3.left, 0.25f);
                    LeftLeverBig.transform.Rotate(Vector3.right, 0.4f);
                    RightLeverBig.transform.Rotate(Vector3.right, 0.4f);
                    LeftLeverSmall.transform.Rotate(Vector3.left, 0.6f);
                    RightLeverSmall.transform.Rotate(Vector3.left, 0.6f);
                }
            }
            //fallback
            if (UpperInclined.transform.localEulerAngles.x <= 70)
            {
                // At the limit each frame still steps to 69.75 above and is put back here, with
                // fixed lever poses, so the levers cannot drift from the incline.
                UpperInclined.transform.localEulerAngles = new Vector3(70, 0, 0);
                LeftLeverBig.transform.localEulerAngles = new Vector3(120, 0, 0);
                RightLeverBig.transform.localEulerAngles = new Vector3(120, 0, 0);
                LeftLeverSmall.transform.localEulerAngles = new Vector3(25, 0, 0);
                RightLeverSmall.transform.localEulerAngles = new Vector3(25, 0, 0);
            }
        }
        // The A and S branches can both run in one frame when both keys are held.
        if (Input.GetKey(KeyCode.S) || (UpperInclinedSlider.value <= 8 && UpperInclinedSlider.value >=5))
        {
            if (UpperInclined.transform.localEulerAngles.x >= 70)
            {
                if (UpperInclined.transform.localEulerAngles.x <= 90)
                {
                    RightLeverBig.transform.Rotate(Vector3.left, 0.4f);
                    LeftLeverBig.transform.Rotate(Vector3.left, 0.4f);
                    LeftLeverSmall.transform.Rotate(Vector3.right, 0.6f);
                    UpperInclined.transform.Rotate(Vector3.right, 0.25f);
                    RightLeverSmall.transform.Rotate(Vector3.right, 0.6f);
                }
            }
            if (UpperInclined.transform.localEulerAngles.x >= 89)
            {
                UpperInclined.transform.localEulerAngles = new Vector3(89, 0, 0);
                LeftLeverBig.transform.localEulerAngles = new Vector3(90, 0, 0);
                RightLeverBig.transform.localEulerAngles = new Vector3(90, 0, 0);
                LeftLeverSmall.transform.localEulerAngles = new Vector3(70, 0, 0);
                RightLeverSmall.transform.localEulerAngles = new Vector3(70, 0, 0);
            }
        }
        // The lower part has no key and no levers; only its slider moves it, with the same step
        // and limits as the upper part.
        if ( (LowerInclinedSlider.value >= 12 &&LowerInclinedSlider.value <= 15))
        {
            if (LowerInclined.transform.localEulerAngles.x >= 70)
            {
                if (LowerInclined.transform.localEulerAngles.x <= 90)
                {
                    LowerInclined.transform.Rotate(Vector3.left, 0.25f);
                }
            }
            //fallback
            if (LowerInclined.transform.localEulerAngles.x <= 70)
            {
                LowerInclined.transform.localEulerAngles = new Vector3(70, 0, 0);
            }
        }
        if ((LowerInclinedSlider.value <= 8 && LowerInclinedSlider.value >= 5))
        {
            if (LowerInclined.transform.localEulerAngles.x >= 70)
            {
                if (LowerInclined.transform.localEulerAngles.x <= 90)
                {
                    LowerInclined.transform.Rotate(Vector3.right, 0.25f);
                }
            }
            if (LowerInclined.transform.localEulerAngles.x >= 89)
            {
                LowerInclined.transform.localEulerAngles = new Vector3(89, 0, 0);
            }
        }
    }
}
