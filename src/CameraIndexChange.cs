using UnityEngine;



/// <summary>
/// Keeps exactly one camera in the array active and cycles through them in order, wrapping from the
/// last back to the first.
/// </summary>
public class CameraIndexChange : MonoBehaviour {

	public Camera[]cameras;
	
	private int currentCameraIndex;
	
	void Start ()
	{
		currentCameraIndex = 0;
		
		// Starts at 1 so every camera except the first is switched off; an empty array skips both
		// this loop and the enable below.
		for(int i =1; i< cameras.Length; i++)
		{
			cameras[i].gameObject.SetActive(false);
		}
		
		//if we have any cameras set the first camera in array
		if(cameras.Length>0)
		{
			cameras[0].gameObject.SetActive(true);
			
			Debug.Log("Camera with name: "+cameras[0].GetComponent<Camera>().name+", is now enabled");
		}
	}
	
	void Update () 
	{
		//check is c have been pressed to switch camera in our array
		if(Input.GetKeyDown(KeyCode.C) && cameras.Length>0)
		{
			//set current camera with next one
			currentCameraIndex++;
			Debug.Log("C button has been pressed. Switching to the next camera");
			
			// The previous camera is always at currentCameraIndex-1 here, since the index was just
			// incremented from the active one.
			if(currentCameraIndex<cameras.Length)
			{
				//disable current one
				cameras[currentCameraIndex-1].gameObject.SetActive(false);
				//re enable current one with index value of current camera
				cameras[currentCameraIndex].gameObject.SetActive(true);
				Debug.Log("Camera with name: "+cameras[currentCameraIndex].GetComponent<Camera>().name+", is now enabled");
			}
			else
			{
				//if we get to last camera in the array
				//disable current camera
				cameras[currentCameraIndex-1].gameObject.SetActive(false);
				//set current camera index back to the first camera
				currentCameraIndex = 0;
				//activate current camera
				cameras[currentCameraIndex].gameObject.SetActive(true);
				Debug.Log("Camera with name: "+cameras[currentCameraIndex].GetComponent<Camera>().name+", is now enabled");
			}
		}
	}
	/// <summary>
	/// Same cycling as the C key, for an on-screen button; with an empty array it does nothing.
	/// </summary>
	public void changeCamera()
	{
		if(cameras.Length==0) return;
		//set current camera with next one
		currentCameraIndex++;
		Debug.Log("C button has been pressed. Switching to the next camera");

		if(currentCameraIndex<cameras.Length)
		{
			//disable current one
			cameras[currentCameraIndex-1].gameObject.SetActive(false);
			//re enable current one with index value of current camera
			cameras[currentCameraIndex].gameObject.SetActive(true);
			Debug.Log("Camera with name: "+cameras[currentCameraIndex].GetComponent<Camera>().name+", is now enabled");
		}
		else
		{
			//if we get to last camera in the array
			//disable current camera
			cameras[currentCameraIndex-1].gameObject.SetActive(false);
			//set current camera index back to the first camera
			currentCameraIndex = 0;
			//activate current camera
			cameras[currentCameraIndex].gameObject.SetActive(true);
			Debug.Log("Camera with name: "+cameras[currentCameraIndex].GetComponent<Camera>().name+", is now enabled");
		}

	}
}
