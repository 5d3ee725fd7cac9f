/*
 * Runs the main menu: it restores the sound and music choices from PlayerPrefs, switches between
 * the menu, store and level-selection panels, and shows ads from several networks at set points.
 * Awake applies first-run defaults and finds the Admob object and every object tagged Sound. Start
 * applies the saved settings, shows only the main menu and fetches ads. Update polls for a loaded
 * rewarded video and handles the Escape key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;
using ChartboostSDK;
using StartApp;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

	/// <summary>
	/// UI toggles mirrored to the Sound and Music PlayerPrefs keys, where 1 means on and 0 means
	/// off.
	/// </summary>
	public Toggle btnSound,BtnMusic;
    
	public GameObject MainMenu, ExitPanel;
	/// <summary>
	/// isback keeps the exit panel from reopening while Escape stays held; IsAdmobRewarded records
	/// that the reward button is already shown.
	/// </summary>
	public bool isback, isAd,IsAdmobRewarded;
	public GameObject Store, LevelSelection, StoreObjects, MainMenuCamera;
	public GoogleMobileAdsDemoScript AdmobInstance;
    public bl_SceneLoader Loading;
	public GameObject AdmobRewadsBtn;
	public GameObject[] Sounds;
    // Use this for initialization
    void Awake () {

		// Resets time scale to 1 so the menu runs at normal speed whatever a previous scene left
		// it at.
		Time.timeScale = 1;
		// GetInt returns 0 for a missing key, so this runs once on a fresh install. It turns sound
		// and music on, starts at level 1, then sets First.
		if (PlayerPrefs.GetInt ("First") == 0) {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("Music", 1);
			PlayerPrefs.SetInt ("Level Number", 1);
			btnSound.isOn = true;
			BtnMusic.isOn = true;
			PlayerPrefs.SetInt("First",1);
		}
		// When no active object named Admob exists, AdmobInstance keeps its Inspector value;
		// Start, Update and the ad calls test it before use.
		if (GameObject.Find ("Admob")) {
			AdmobInstance = GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ();
		}
		Sounds = GameObject.FindGameObjectsWithTag ("Sound");
    }

	void Start()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			foreach (GameObject sound in Sounds) {
				sound.GetComponent<AudioSource> ().enabled = true;
			}
			btnSound.isOn = true;
		} else if (PlayerPrefs.GetInt ("Sound") == 0) {
			foreach(GameObject sound in Sounds)
			{
				sound.GetComponent<AudioSource> ().enabled = false;
			}
			btnSound.isOn = false;
		}
		if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.FindWithTag("Music").GetComponent<AudioSource> ().playOnAwake = true;
			BtnMusic.isOn = true;
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			BtnMusic.isOn = false;
			GameObject.FindWithTag("Music").GetComponent<AudioSource> ().Pause ();
		}
		LevelSelection.SetActive (false);
		Store.SetActive (false);
		MainMenuCamera.SetActive (true);
		MainMenu.SetActive (true);
		StoreObjects.SetActive (false);

		//Fetching
		if (AdmobInstance) {
			AdmobInstance.RequestInterstitial ();
			AdmobInstance.RequestBanner ();
            AdmobInstance.RequestRewardBasedVideo();
        }
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		HZVideoAd.Fetch ();
		Chartboost.cacheInterstitial (CBLocation.Default);
		HZInterstitialAd.Fetch ();
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
        StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		// isMain is 0 after Splash or ExitYes, which gives the StartApp splash; it then becomes 1,
		// so coming back here later in the same session shows a Chartboost interstitial instead.
		if (PlayerPrefs.GetInt ("isMain") == 0) {
			StartAppWrapper.showSplash ();
		} else if (PlayerPrefs.GetInt ("isMain") == 1) {
			Chartboost.showInterstitial (CBLocation.HomeScreen);
		}
		PlayerPrefs.SetInt ("isMain", 1);

    }
    void Update()
    {
        // Polled each frame until a rewarded video is loaded; the button is then shown once, and
        // ShowReward clears the flag so polling resumes for the next video.
        if (!IsAdmobRewarded)
        {
            if (AdmobInstance && AdmobInstance.isRewardedVideoLoaded())
            {
                AdmobRewadsBtn.SetActive(true);
                IsAdmobRewarded = true;
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            // GameObject.Find sees only active objects, so Escape acts only while the main menu
            // panel is shown; isback, cleared by ExitNo, stops repeats while the key is held.
            if (GameObject.Find("MainMenu"))
            {
                if (!isback)
                {
                    ExitPanel.SetActive(true);
                    MainMenu.SetActive(false);
					HeyzaporStartappAd ();
                    isback = true;
                }
            }
        }
    }

	/// <summary>
	/// Shows the first available of a Heyzap video, a Heyzap interstitial or a StartApp ad; the
	/// last two branches also queue a new load.
	/// </summary>
	public void HeyzaporStartappAd()
	{
		if (HZVideoAd.IsAvailable ()) {
			HZVideoAd.Show ();
		} else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
			HZVideoAd.Fetch ();
		} else {
			StartAppWrapper.showAd ();
			StartAppWrapper.loadAd ();
		}
	}
    public void ShowReward()
    {
        AdmobInstance.ShowRewardBasedVideo();
		AdmobRewadsBtn.SetActive (false);
		IsAdmobRewarded = false;	
    }

	/// <summary>
	/// Plays this object's own AudioSource as the click sound, only while Sound is 1.
	/// </summary>
	public void buttonClick()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GetComponent<AudioSource> ().Stop ();
		}
	}

	public void MainToStore()
	{
		MainMenu.SetActive (false);
		MainMenuCamera.SetActive (false);
		StoreObjects.SetActive (true);
		Store.SetActive (true);
		buttonClick ();

		//Showing Ads
		if (Advertisement.IsReady()) {
			Advertisement.Show ();
		} else if (AdmobInstance ) {
			AdmobInstance.ShowInterstitial ();
			AdmobInstance.RequestInterstitial ();
		}
	}
	public void StoreToMain()
	{
		MainMenu.SetActive (true);
		MainMenuCamera.SetActive (true);
		StoreObjects.SetActive (false);
		Store.SetActive (false);
		buttonClick ();
		UnityOrHeyzapAd ();
	}
	public void StoreToLevelSelection()
	{
		LevelSelection.SetActive (true);
		StoreObjects.SetActive (false);
		MainMenuCamera.SetActive (true);
		Store.SetActive (false);
		buttonClick ();
		UnityOrHeyzapAd ();
	}
	public void LevelSelectionToStore()
	{
		LevelSelection.SetActive (false);
		StoreObjects.SetActive (true);
		Store.SetActive (true);
		MainMenuCamera.SetActive (false);
		buttonClick ();
	}
	public void LevelSelectionToGamePlay()
	{
		buttonClick ();
		// The scene load starts through bl_SceneLoader before the interstitial is shown and the
		// next one requested.
		Loading.LoadLevel("GamePlay"); 
		if (AdmobInstance) {
			AdmobInstance.ShowInterstitial ();
			AdmobInstance.RequestInterstitial ();
		}
	}
    public void Rate()
    {
        buttonClick();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oreogames.real.tractor.farmer.drive.farming.simulator");
    }

    public void More()
    {
		buttonClick ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Lantezo+Studio+-+Best+Shooting+Games+For+Free");
    }
	public void ToggleSound()
	{
		// Saves the choice and applies it to every collected Sound object; the click plays only
		// when turning sound on, since buttonClick checks the new value.
		if(btnSound.isOn)
		{
			PlayerPrefs.SetInt ("Sound", 1);
			foreach(GameObject sound in Sounds)
			{
				sound.GetComponent<AudioSource> ().enabled = true;
			}
			buttonClick ();
		}
		else
		{
			PlayerPrefs.SetInt ("Sound", 0);
			foreach(GameObject sound in Sounds)
			{
				sound.GetComponent<AudioSource> ().enabled = false;
			}
		}
	}
	public void ToggleMusic()
	{
		if (BtnMusic.isOn) {
			PlayerPrefs.SetInt ("Music", 1);
			GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().UnPause ();
			buttonClick ();
		} else {
			GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Pause ();
			PlayerPrefs.SetInt ("Music", 0);
		}
	}
	public void ExitYes()
	{
		buttonClick ();
		// Resetting isMain makes the next visit to this menu show the StartApp splash.
		PlayerPrefs.SetInt ("isMain", 0);
		Application.Quit ();
	}
	public void ExitNo()
	{
		ExitPanel.SetActive (false);
		MainMenu.SetActive (true);
		isback = false;
		buttonClick ();
	}

	/// <summary>
	/// Unlike HeyzaporStartappAd there is no StartApp fallback: if neither Unity Ads nor Heyzap has
	/// an ad ready, nothing is shown. After a Unity ad it re-initializes Unity Ads with a second
	/// game id.
	/// </summary>
	void UnityOrHeyzapAd()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			Advertisement.Initialize ("YOUR_UNITY_ADS_SECOND_GAME_ID", false);
		}
		else if (HZVideoAd.IsAvailable ()) {
			HZVideoAd.Show ();
		} else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
			HZVideoAd.Fetch ();
		}
	}
}
