/*
 * Tilts a dumper's body about its local x between 1 and 44.9 degrees, from A and S or a slider set
 * in Start to 5 to 15 at 10, where 12 to 15 raises, 5 to 8 lowers and values between do nothing;
 * each step is 0.25 degrees per frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class DuperController : MonoBehaviour {

    public GameObject DumperRotateable;
    public Slider LiftingSlider;
    // Use this for initialization
    void Start () {
        LiftingSlider.maxValue = 15;
        LiftingSlider.minValue = 5;
        LiftingSlider.value = 10;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.A)|| (LiftingSlider.value >= 12 && LiftingSlider.value <= 15))
        {
            if (DumperRotateable.transform.localEulerAngles.x >= 0)
            {
                if (DumperRotateable.transform.localEulerAngles.x <= 45)
                {
                    DumperRotateable.transform.Rotate(Vector3.right, 0.25f);
                }
            }
            if (DumperRotateable.transform.localEulerAngles.x >= 45)
            {
                DumperRotateable.transform.localEulerAngles = new Vector3(44.9f,
                  DumperRotateable.transform.localEulerAngles.y,
                    DumperRotateable.transform.localEulerAngles.z);
            }
        }
        if (Input.GetKey(KeyCode.S) || (LiftingSlider.value <= 8 && LiftingSlider.value >= 5))
        {
            if (DumperRotateable.transform.localEulerAngles.x >= 0)
            {
                if (DumperRotateable.transform.localEulerAngles.x <= 45)
                {
                    DumperRotateable.transform.Rotate(Vector3.left, 0.25f);
                }
            }
            // The floor of 1 keeps the angle from wrapping below 0: from 1 a step gives 0.75,
            // reset to 1, whereas 359.75 would fail the 0 to 45 test and be snapped to 44.9 by the
            // raise branch.
            if (DumperRotateable.transform.localEulerAngles.x <= 1)
            {
                DumperRotateable.transform.localEulerAngles = new Vector3(1,
                    DumperRotateable.transform.localEulerAngles.y, 
                    DumperRotateable.transform.localEulerAngles.z);
            }
        }
    }
}
