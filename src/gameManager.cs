/*
 * Runs one gameplay level. On load it reads the saved level number, cash, music and sound settings
 * and the equipped tractor skin from PlayerPrefs, then turns on the matching level object,
 * progress slider and ad SDKs. Each frame, Update bumps the saved completion progress once, counts
 * down the timer on timed levels, and animates the score toward the saved cash. A loss, from the
 * timer running out or health reaching zero, starts MissionFailed once, guarded by isGameOver. The
 * end coroutines show a dialog and then freeze time and mute audio, and the button handlers
 * restore time scale before loading scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine.UI; 
using StartApp;
using UnityEngine.Advertisements;
using Heyzap;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class gameManager : MonoBehaviour {

	public Text gamePlayTime;
	public Slider PlayerHealthSlider;
	public Text enemy_health;
	public Text ScoreCounter;

	public float gameTime;
	public float miliseconds;
	public float seconds;
	public float minutes;

	public float health;
	public float EnemyHealth;
	public float EnemyCounter;

	public int LevelNumber;
	public int Score;

	public bool missionCompleted;
	public bool isGameOver;
	public bool IfLevelConsistTime;
	public bool IsTimeStart;
	public bool IsTimeLess;
	public bool IsCalculatingScore;

	public GameObject hud;
	public GameObject TimeUi;
	public GameObject timeAlarm;

	public bl_SceneLoader Loading; 
	public AudioClip btnClickSound;			

	public GameObject[] Levels;		
	public GameObject[] Dialogs;
	public GameObject AreaSlider;
	public GameObject HarvestingSlider;

	public float[] LevelsTime;
	public string[] EnemyHealthCounterText;
	public Texture[] TractorTaxtures;
	public Material PlayerMaterial;
	public GameObject[] Sounds;

	public GoogleMobileAdsDemoScript AdmobInstance;		

	void Awake()	
	{
		Sounds = GameObject.FindGameObjectsWithTag ("Sound");

		// "Level Number" is stored 1-based, so subtracting 1 gives the 0-based index used for
		// LevelsTime and EnemyHealthCounterText; a saved 3 selects element 2.
		LevelNumber = PlayerPrefs.GetInt ("Level Number") - 1;	        										

		if (GameObject.Find ("Admob")) {
			AdmobInstance = GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ();
		}

		// Score starts at the saved cash, and the score animation counts upward from here once
		// cash has been raised.
		Score = PlayerPrefs.GetInt ("Cash");					
	}

	void Start ()  
	{	 		
		if (AdmobInstance) {		

			AdmobInstance.RequestInterstitial ();		
			AdmobInstance.RequestBanner ();		
		}

		// Dialogs are used by position: 0 is pause, 1 is mission completed and 3 is mission
		// failed. Null slots are skipped.
		foreach( GameObject dialog in Dialogs )	
		{				
			if( dialog )	
				dialog.SetActive (false);												
		}

		TimeUi.SetActive (false);
		// An earlier pause or ending may have left time frozen at 0, so it is reset here.
		Time.timeScale = 1;

		PlayerHealthSlider.minValue = 0;  							
		PlayerHealthSlider.maxValue = 100;  								
		PlayerHealthSlider.value = 100;									

		// This shows the inspector value of gameTime, before the level's time limit replaces it
		// below.
		gamePlayTime.text = gameTime.ToString ();						

		// Uses the same 1-based to 0-based conversion as LevelNumber.
		Levels[PlayerPrefs.GetInt ("Level Number") - 1].SetActive (true);

		gameTime = LevelsTime [LevelNumber];							

		enemy_health.text = EnemyHealthCounterText [LevelNumber];		

		// Stored values other than 0 or 1 leave the music source as it is.
		if (PlayerPrefs.GetInt ("Music") == 1) {								

			GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Play ();
		} 
		else if (PlayerPrefs.GetInt ("Music") == 0) 
		{		
			GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Stop ();	
		}

		if (PlayerPrefs.GetInt ("Sound") == 1) {						

			foreach (GameObject sound in Sounds) {				
				sound.GetComponent<AudioSource> ().Play ();
			}
		} 
		else if (PlayerPrefs.GetInt ("Sound") == 0) 
		{			
			foreach (GameObject sound in Sounds) {
				sound.GetComponent<AudioSource> ().Stop ();							
			}
		}			

		// Swapping the main texture of the tagged mesh's first material applies the tractor skin
		// equipped in the store.
		PlayerMaterial = GameObject.FindWithTag ("Material").GetComponent<MeshRenderer> ().materials [0];
		// "EquipeItem", the item equipped in the store, must be a valid index into TractorTaxtures.
		PlayerMaterial.mainTexture = TractorTaxtures [PlayerPrefs.GetInt ("EquipeItem")];				

		// Level indices 0 to 3 show the area slider, index 4 shows the harvesting slider, and
		// later levels show neither.
		if (LevelNumber < 4) 
			AreaSlider.SetActive (true);													
		else if (LevelNumber == 4) 
			HarvestingSlider.SetActive (true);   

		// Heyzap and Chartboost are started only on Android, while Unity Ads and StartApp start on
		// every platform.
		if (Application.platform == RuntimePlatform.Android)
		{			
			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZVideoAd.Fetch ();
			Chartboost.cacheInterstitial (CBLocation.Default);
			HZInterstitialAd.Fetch ();
		}

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);									

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();	
	}

	void Update () 
	{                

		// Runs only on the first frame, because the flag is set at once. Progress moves only when
		// "Level Completed" is exactly one more than "Level Number": number 3 with completed 4
		// becomes 5, while number 2 with completed 4 stays.
		if (!missionCompleted)														
		{																			
			missionCompleted = true;

			if (PlayerPrefs.GetInt ("Level Number") < PlayerPrefs.GetInt ("Level Completed") &&
				PlayerPrefs.GetInt ("Level Completed") - PlayerPrefs.GetInt ("Level Number") == 1 )	
			{																		
					PlayerPrefs.SetInt ("Level Completed", PlayerPrefs.GetInt ("Level Completed") + 1);
			}																								
		}

		if( IfLevelConsistTime)														
		{																			
			if (!IsTimeStart) 														
			{																		
				TimeUi.SetActive (true);											
				IsTimeStart = false;																
			}																		

			// For gameTime 75.4 this gives minutes 1 and seconds 15. The third field is not taken
			// from gameTime; it adds deltaTime*100 each frame and wraps to 0 once it passes 90.
			if (gameTime > 0)														
			{																		
				gameTime -= Time.deltaTime;											
				minutes = Mathf.Floor (gameTime / 60);									
				seconds = Mathf.Floor (gameTime - minutes * 60);							
				miliseconds += Time.deltaTime * 100;								
				gamePlayTime.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, miliseconds);  			
				if (miliseconds > 90) {												
					miliseconds = 0;												

				}																	
			}																		

			// gameTime stays at or below 0 on later frames, so isGameOver keeps MissionFailed from
			// starting again.
			if (gameTime <= 0 && !isGameOver)					
			{																		
				minutes = 0;														
				seconds = 0;														
				miliseconds = 0;																			
				StartCoroutine (MissionFailed ());									
				isGameOver = true;													
			}																		

			// The alarm appears once, when 10 seconds or fewer remain.
			if (gameTime <= 10f && !IsTimeLess) {									
				timeAlarm.SetActive (true);											
				IsTimeLess = true;													
			}																									
		}																			
		 																										
		// Adds 10 per frame until Score reaches or passes the cash value. The fixed step means a
		// gap of 95 ends 5 above the cash.
		if (IsCalculatingScore)														
		{	if (Score < PlayerPrefs.GetInt ("Cash")) {								
				Score += 10;														
				ScoreCounter.text = Score.ToString ();							
			}																		
		}																			
	}																				



	/// <summary>
	/// Hides the HUD and tries an ad at once, shows the failure dialog after 2 s, then freezes time
	/// and mutes audio 3 s later. WaitForSeconds uses scaled time, so these waits run only while
	/// the time scale is above 0.
	/// </summary>
	IEnumerator MissionFailed()														
	{																				
		GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Stop ();		

	 	hud.SetActive (false);														

		AdsForMissionFail ();														

		yield return new WaitForSeconds (2f);										
		Dialogs [3].SetActive (true);												

		yield return new WaitForSeconds (3f);										
	  	Time.timeScale = 0;															
		AudioListener.volume = 0;													
	}																									

	/// <summary>
	/// Awards 100 cash at once, so the score animation started 3.5 s later counts Score up to the
	/// new total before everything freezes.
	/// </summary>
	IEnumerator MissionCompleted()													
	{																				
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 100);				
		isGameOver = true;

		hud.SetActive (false);														

		AdsForMissionComp ();														

		yield return new WaitForSeconds (3f);										
		Dialogs [1].SetActive (true);												

		yield return new WaitForSeconds (0.5f);										
		GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Stop ();		

		IsCalculatingScore = true;													

		yield return new WaitForSeconds (3f);										

		AudioListener.volume = 0;													
	 	Time.timeScale = 0;															
	}																				

	/// <summary>
	/// Stops the music, then freezes time and mutes audio after 3 s.
	/// </summary>
	IEnumerator GameCompleted()														
	{																				
		GameObject.FindWithTag ("Music").GetComponent<AudioSource> ().Stop ();		

		yield return new WaitForSeconds (3f);										

		AudioListener.volume = 0;													
		Time.timeScale = 0;														
	}																				

	public void buttonClick()														
	{																				
		if (PlayerPrefs.GetInt ("Sound") == 1) {									
			GetComponent<AudioSource>().clip = btnClickSound;						
			GetComponent<AudioSource>().Play();										
		}																			
	}																				

	/// <summary>
	/// The damage comes off both the health field and the slider. The slider clamps at its minimum
	/// of 0, and isGameOver keeps a run of hits from starting the failure more than once.
	/// </summary>
	public void CalculatePlayerHealth(float hp)										
	{																				
		health -= hp;																
		PlayerHealthSlider.value -= hp;												
		if (PlayerHealthSlider.value <= 0 && !isGameOver)											
		{																			
			StartCoroutine (MissionFailed ());										
			isGameOver = true;
		}																			
	}																				

	/// <summary>
	/// Raises the saved level number before reloading GamePlay, so the next Awake and Start pick up
	/// the following level. It also resets the time scale from the frozen end state.
	/// </summary>
	public void Next()																
	{																				
		buttonClick ();																
		PlayerPrefs.SetInt ("Level Number", PlayerPrefs.GetInt ("Level Number") + 1);	
		Loading.LoadLevel ("GamePlay");											
		Time.timeScale = 1f;													
		AdsForPause ();														
	}																				

	public void Retry()																
	{																				
		buttonClick ();																
		Time.timeScale = 1;															
		Loading.LoadLevel ("GamePlay");												
		Time.timeScale = 1f;														
		AdsForPause ();																
	}																				

	public void Resume()															
	{																				
		buttonClick ();																
		Time.timeScale = 1;															
		Dialogs [0].SetActive (false);												
		hud.SetActive (true);														
		// Pause mutes audio every time, but volume comes back only when sound is enabled.
		if (PlayerPrefs.GetInt ("Sound") == 1) {									
			AudioListener.volume = 1;												
		}																		
	}																			

	public void Menu()																
	{																				
		buttonClick ();																

		Time.timeScale = 1;															
		// Time is unfrozen before leaving, since the time scale carries over into the menu scene.
		SceneManager.LoadScene ("MainMenu");										
	}																				

	public void Pause()																
	{																				
		buttonClick ();																

		Time.timeScale =  0;														
		AdsForPause ();																
		AudioListener.volume = 0;													
		Dialogs [0].SetActive (true);												
		hud.SetActive (false);														
	}							

	public void OpenUrl(string UrlToBeLoaded)
	{
		Application.OpenURL (UrlToBeLoaded);
	}													

	/// <summary>
	/// Tries Unity Ads first and otherwise an AdMob interstitial. After showing an AdMob ad it
	/// requests a new one so the next call has one ready.
	/// </summary>
	void AdsForMissionComp()
	{
		if (Advertisement.IsReady () ) {												
			Advertisement.Show ();														

			Advertisement.Initialize ("YOUR_SECOND_UNITY_ADS_GAME_ID",false);									
		}																				
		else if (AdmobInstance.isInterstitialLoaded() )	{								
			AdmobInstance.ShowInterstitial ();											

			AdmobInstance.RequestInterstitial ();										
		}
	}

	/// <summary>
	/// Tries Unity Ads, then a Heyzap video, then a Heyzap interstitial. If none is ready, nothing
	/// is shown.
	/// </summary>
	void AdsForMissionFail() 
	{
		if (Advertisement.IsReady ()) {								
			Advertisement.Show ();													

			Advertisement.Initialize ("YOUR_SECOND_UNITY_ADS_GAME_ID", false);							
		}																			
		else if (HZVideoAd.IsAvailable ()) { 										
			HZVideoAd.Show ();														
		}																			
		else if (HZInterstitialAd.IsAvailable ()) {									
			HZInterstitialAd.Show ();												

			HZVideoAd.Fetch ();														
		}																			
	}

	/// <summary>
	/// Same priority as the failure chain, except the interstitial comes before the video, and
	/// StartApp is the fallback: it shows an ad and preloads the next.
	/// </summary>
	void AdsForPause ()
 	{
		if (Advertisement.IsReady ()) {												
			Advertisement.Show ();													

			Advertisement.Initialize ("YOUR_SECOND_UNITY_ADS_GAME_ID", false);							
		}																			
		else if (HZInterstitialAd.IsAvailable ()) {									
			HZInterstitialAd.Show ();												
		}																			
		else if (HZVideoAd.IsAvailable ()) {										
			HZVideoAd.Show ();														

			HZVideoAd.Fetch ();														
		}																			
		else {																		
			StartAppWrapper.showAd ();												
			StartAppWrapper.loadAd ();												
		}
	}
}
