/*
 * Moves a crawler crane's base, front arm and hook from keys or three sliders, each set in Start
 * to 5 to 15 at 10 so only 12 to 15 and 5 to 8 act. Update turns the base without limit, keeps the
 * arm's local y between 30 and 70, and either drives the hook along its local x with its Rigidbody
 * frozen or returns it to physics; MainMenu loads the scene named Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CrawlerCraneController : MonoBehaviour {
    public GameObject CrawlerBase;
    public GameObject FrontArm;
    public GameObject Hooks;
    public Slider HookSlider;
    public Slider FrontArmSlider;
    public Slider BaseSlider;
  
    void Start () {
        HookSlider.maxValue = 15;
        HookSlider.minValue = 5;
        HookSlider.value = 10;

        FrontArmSlider.maxValue = 15;
        FrontArmSlider.minValue = 5;
        FrontArmSlider.value = 10;

        BaseSlider.maxValue = 15;
        BaseSlider.minValue = 5;
        BaseSlider.value = 10;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey("right")|| (BaseSlider.value >= 12 && BaseSlider.value <= 15))
        {
            // The base turns 1 degree per frame, not scaled by Time.deltaTime.
            CrawlerBase.transform.Rotate(Vector3.left, 1.0f);

        }
        if (Input.GetKey("left")|| (BaseSlider.value <= 8 && BaseSlider.value>=5))
        {
            CrawlerBase.transform.Rotate(Vector3.right,1.0f);
        }

        if (Input.GetKey(KeyCode.A)|| (FrontArmSlider.value <= 8 && FrontArmSlider.value >= 5))
        {
            if (FrontArm.transform.localEulerAngles.y >= 30)
            {
                // From up to 69.5 one 0.5 step can pass 70, which the clamp below undoes; the
                // clamp keeps x and z as they are.
                if (FrontArm.transform.localEulerAngles.y < 70)
                {
                    FrontArm.transform.Rotate(Vector3.up, 0.5f);
                }
            }


            //fallback
            if (FrontArm.transform.localEulerAngles.y >= 70)
            {
                FrontArm.transform.localEulerAngles = new Vector3(FrontArm.transform.localEulerAngles.x,
                    70, FrontArm.transform.localEulerAngles.z);
            }
        }
        if ( Input.GetKey(KeyCode.S)|| (FrontArmSlider.value >= 12 && FrontArmSlider.value <= 15))
        {
            if (FrontArm.transform.localEulerAngles.y >= 30)
            {
                if (FrontArm.transform.localEulerAngles.y <= 70)
                {
                    FrontArm.transform.Rotate(Vector3.down,0.5f);
                }
            }
            if (FrontArm.transform.localEulerAngles.y <= 30)
            {
                FrontArm.transform.localEulerAngles = new Vector3(FrontArm.transform.localEulerAngles.x,
                    30, FrontArm.transform.localEulerAngles.z);
            }
        }
        if (Input.GetKey(KeyCode.E)||(HookSlider.value <= 8 && HookSlider.value>=5))
        {
            if (Hooks.transform.localPosition.x >= 0)
            {
                // Freezing all constraints keeps physics from moving the hook while it is
                // translated one local unit per second along x; W clears the constraints and lets
                // physics act on it again.
                Hooks.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                Hooks.transform.Translate(Vector3.right * Time.deltaTime);
            }
        }
        if (Input.GetKey(KeyCode.W)|| (HookSlider.value >= 12 && HookSlider.value <= 15))
        {
            Hooks.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("Main");
    }
}
