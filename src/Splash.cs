/*
 * Resets time scale, sets isMain to 0 so the main menu opens with the StartApp splash, shows that
 * splash now on Android, then loads build scene 1 after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using StartApp;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("isMain", 0);
		if (PlayerPrefs.GetInt ("isMain") == 0) {
			if (Application.platform == RuntimePlatform.Android) {
				StartAppWrapper.showSplash ();
			}
		}
		StartCoroutine (LoadingScreen ());
	}
	IEnumerator LoadingScreen()
	{
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene (1);
	}
	
}
