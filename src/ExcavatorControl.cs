/*
 * Turns an excavator's base, front arm and a part named fox from arrow keys, A and S, or three
 * sliders whose ranges are not set here, reading 12 to 15 as one direction and 5 to 8 as the
 * other. Each step is RotationSpeed degrees per frame, which starts at 0, so nothing moves until
 * it is set in the Inspector. The base turns without limit, the front arm is snapped to fixed
 * vectors near 1 and 89 degrees, and fox uses two public flags so reaching one limit blocks only
 * that direction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ExcavatorControl : MonoBehaviour {

    public bool IsRight = false;
    public bool IsLeft = false;
    public bool IsUp = false;
    public bool IsDown = false;
    public bool IsFoxUperLimmit= false;
    public bool IsfoxLowerLimmit = false;
    public float RotationSpeed = 0;
    public GameObject LoaderBase;
    public GameObject loaderFront;
    public GameObject fox;
    private float localUpwardPlus1 = 0;
    private float localDownWardPlus1 = 0;
    private float localDownWardMinus1 = 0;
    private float LocalUpWardMinus1 = 0;
    public Slider BaseRotation;
    public Slider FrontRotation;
    public Slider FoxRotation;
    /// <summary>
    /// Snapping to these replaces the whole local rotation, so the arm's y and z become 0 as well.
    /// </summary>
    private Vector3 UperLimmitReset = new Vector3(89, 0, 0);
    private Vector3 LowerLimmitReset = new Vector3(1, 0, 0);

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.RightArrow) || (BaseRotation.value>=12 && BaseRotation.value<=15))
        {
            LoaderBase.transform.Rotate(Vector3.forward, RotationSpeed);
        }
        if (Input.GetKey(KeyCode.LeftArrow)|| (BaseRotation.value <= 8 && BaseRotation.value >= 5))
        {
            LoaderBase.transform.Rotate(Vector3.back, RotationSpeed);
        }
        if(Input.GetKey(KeyCode.UpArrow) || (FrontRotation.value >= 12 && FrontRotation.value <= 15))
        {
            if (loaderFront.transform.localEulerAngles.x < 90 )
            {
                if (loaderFront.transform.localEulerAngles.x > 0)
                {
                    loaderFront.transform.Rotate(Vector3.right, RotationSpeed);
                }
            }
            // An x of 359 or more means the arm was lowered past 0 and wrapped; the down branch
            // stops there because 359 is not below 90, and the next up input resets it to 1.
            if (loaderFront.transform.localEulerAngles.x >= 359)
            {
                Debug.Log("bbb");
                loaderFront.transform.localEulerAngles = LowerLimmitReset;
            }

        }
        if(Input.GetKey(KeyCode.DownArrow) || (FrontRotation.value <= 8 && FrontRotation.value >= 5))
        {
            if (loaderFront.transform.localEulerAngles.x < 90)
            {
                loaderFront.transform.Rotate(Vector3.left, RotationSpeed);
            }

            if (loaderFront.transform.localEulerAngles.x < 92)
            {
                if (loaderFront.transform.localEulerAngles.x > 89)
                {
                    Debug.Log("aaa");
                    loaderFront.transform.localEulerAngles = UperLimmitReset;
                }
            }
        }

        if(Input.GetKey(KeyCode.A) || (FoxRotation.value >= 12 && FoxRotation.value <= 15))
        {
            // Each direction clears the opposite flag, so once the upper flag is set here only S
            // moves fox again; A lowers x while it is from 1 up to 340 and sets the flag when x
            // lands from 0 up to 1.
            if (!IsFoxUperLimmit)
            {
                IsfoxLowerLimmit = false;
                if (fox.transform.localEulerAngles.x >= 1)
                {
                    if(fox.transform.localEulerAngles.x < 340)
                    {
                        fox.transform.Rotate(Vector3.left, RotationSpeed);
                    }
                }
                if (fox.transform.localEulerAngles.x >= 0)
                {
                    if (fox.transform.localEulerAngles.x < 1)
                    {
                        IsFoxUperLimmit = true;
                    }
                }
            }
        }
        if(Input.GetKey(KeyCode.S) || (FoxRotation.value <= 8 && FoxRotation.value >= 5))
        {
            if (!IsfoxLowerLimmit)
            {
                IsFoxUperLimmit = false;
                if (fox.transform.localEulerAngles.x <= 89)
                {
                    fox.transform.Rotate(Vector3.right, RotationSpeed);
                }

                if (fox.transform.localEulerAngles.x >= 358)
                {
                    if (fox.transform.localEulerAngles.x < 360)
                    {
                        IsfoxLowerLimmit = true;
                    }
                }
            }
        }

	}
    public void MainMenu()
    {
        SceneManager.LoadScene("Main");
    }

}
