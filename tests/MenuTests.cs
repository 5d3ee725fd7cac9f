/*
 * Drives the main menu controller. BuildMenu wires the panels, toggles and audio sources, then
 * runs the first frame, in which Start reads the saved prefs, shows the menu, requests ads and
 * sets the toggles and sources. Ad and platform calls show only as host log lines, which Count and
 * Log check. Buttons are plain public methods; each load takes effect on the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
	MainMenuController menu;
	/// <summary>
	/// Music plays when music is on; the sound source is switched on and off with sound; click
	/// plays on a sound-button press.
	/// </summary>
	AudioSource music, sound, click;

	/// <summary>The main menu scene, with the menu and its camera off for Start to turn on, and its first frame.</summary>
	void BuildMenu(bool soundEnabled = true)
	{
		Add<GoogleMobileAdsDemoScript>("Admob", "Admob");
		music = Add<AudioSource>("Music", "Music");
		sound = Add<AudioSource>("Vehicle sound", "Sound");
		// False lets a test check that Start turns the sound source on.
		sound.enabled = soundEnabled;
		click = Add<AudioSource>("Menu");
		click.playOnAwake = false;
		menu = click.gameObject.AddComponent<MainMenuController>();
		menu.btnSound = Add<Toggle>("Sound toggle");
		menu.BtnMusic = Add<Toggle>("Music toggle");
		menu.MainMenu = Obj("MainMenu");
		menu.MainMenu.SetActive(false);
		menu.ExitPanel = Obj("ExitPanel");
		menu.ExitPanel.SetActive(false);
		menu.Store = Obj("Store");
		menu.LevelSelection = Obj("LevelSelection");
		menu.StoreObjects = Obj("StoreObjects");
		menu.MainMenuCamera = Obj("MainMenuCamera");
		menu.MainMenuCamera.SetActive(false);
		menu.Loading = Add<bl_SceneLoader>("Loading");
		menu.AdmobRewadsBtn = Obj("AdmobRewadsBtn");
		menu.AdmobRewadsBtn.SetActive(false);
		Engine.Frame(0);
	}

	[Fact]
	public void FreshInstallTurnsEverythingOnAndStartsAtLevelOne()
	{
		// With no prefs saved, Start saves sound, music, first run and level 1, and turns both
		// sources on.
		BuildMenu(false);
		foreach (var key in new[] { "Sound", "Music", "First", "Level Number" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.True(menu.btnSound.isOn && menu.BtnMusic.isOn);
		Assert.True(sound.enabled && music.isPlaying);
		Assert.True(menu.MainMenu.activeSelf && menu.MainMenuCamera.activeSelf);
		Assert.False(menu.Store.activeSelf || menu.LevelSelection.activeSelf || menu.StoreObjects.activeSelf);
	}

	[Fact]
	public void SavedSoundAndMusicOffTurnSourcesAndTogglesOff()
	{
		// First run is marked done but sound and music were never saved, so they read as 0 and
		// both stay off.
		PlayerPrefs.SetInt("First", 1);
		BuildMenu();
		Assert.False(menu.btnSound.isOn || menu.BtnMusic.isOn);
		Assert.False(sound.enabled || music.isPlaying);
		menu.BtnMusic.isOn = true;
		menu.ToggleMusic();
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SoundAndMusicTogglesSaveAndSwitchTheSources()
	{
		BuildMenu();
		// Each toggle handler reads isOn, saves it as 1 or 0 and switches its source; turning
		// sound on also plays the click.
		menu.btnSound.isOn = false;
		menu.ToggleSound();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(sound.enabled || click.isPlaying);
		menu.btnSound.isOn = true;
		menu.ToggleSound();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(sound.enabled && click.isPlaying);

		menu.BtnMusic.isOn = false;
		menu.ToggleMusic();
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(music.isPlaying);
		menu.BtnMusic.isOn = true;
		menu.ToggleMusic();
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void PanelsSwitchWithTheirAdsAndPlayLoadsGamePlay()
	{
		BuildMenu();
		// Moving between panels also switches the menu camera and store objects; three of the four
		// moves show a video ad.
		menu.MainToStore();
		Assert.False(menu.MainMenu.activeSelf || menu.MainMenuCamera.activeSelf);
		Assert.True(menu.Store.activeSelf && menu.StoreObjects.activeSelf);
		menu.StoreToLevelSelection();
		Assert.True(menu.LevelSelection.activeSelf && menu.MainMenuCamera.activeSelf);
		Assert.False(menu.Store.activeSelf || menu.StoreObjects.activeSelf);
		menu.LevelSelectionToStore();
		Assert.True(menu.Store.activeSelf && menu.StoreObjects.activeSelf);
		Assert.False(menu.LevelSelection.activeSelf || menu.MainMenuCamera.activeSelf);
		menu.StoreToMain();
		Assert.True(menu.MainMenu.activeSelf && menu.MainMenuCamera.activeSelf);
		Assert.False(menu.Store.activeSelf || menu.StoreObjects.activeSelf);
		Assert.Equal(3, Count("Unity Ads video shown"));

		// Play shows one interstitial and loads GamePlay on the next frame.
		menu.LevelSelectionToGamePlay();
		Assert.Equal(1, Count("AdMob interstitial shown"));
		Engine.Frame(0.25f);
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void EscapeShowsTheExitPanelAndOneAdHoweverLongItIsHeld()
	{
		BuildMenu();
		// Held for 4 frames, Escape still opens the exit panel once and shows one video ad.
		Hold(KeyCode.Escape, 4);
		Assert.True(menu.ExitPanel.activeSelf);
		Assert.False(menu.MainMenu.activeSelf);
		Assert.Equal(1, Count("Heyzap video shown"));
		Assert.Equal(0, Count("Heyzap interstitial shown"));

		menu.ExitNo();
		Assert.False(menu.ExitPanel.activeSelf);
		Assert.True(menu.MainMenu.activeSelf);
		// Yes saves isMain as 0 and quits.
		menu.ExitYes();
		Assert.Equal(0, PlayerPrefs.GetInt("isMain"));
		Assert.Equal(1, Count("Application.Quit"));
	}

	[Fact]
	public void ExitAdFallsBackFromHeyzapVideoToInterstitialToStartApp()
	{
		BuildMenu();
		// Each call falls back one step: the first network's video, then its interstitial, then
		// its video again, then the second network's interstitial.
		menu.HeyzaporStartappAd();
		menu.HeyzaporStartappAd();
		Assert.Equal(1, Count("Heyzap interstitial shown"));
		menu.HeyzaporStartappAd();
		Assert.Equal(2, Count("Heyzap video shown"));
		menu.HeyzaporStartappAd();
		Assert.Equal(1, Count("StartApp interstitial shown"));
	}

	[Fact]
	public void EscapeDoesNothingWhileTheStoreIsOpen()
	{
		BuildMenu();
		menu.MainToStore();
		// With the store open, Escape opens nothing.
		Hold(KeyCode.Escape, 2);
		Assert.False(menu.ExitPanel.activeSelf);
	}

	[Fact]
	public void RateAndMoreOpenTheirStorePages()
	{
		BuildMenu();
		// Each button opens one store page, logged by the host as an OpenURL line.
		menu.Rate();
		menu.More();
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.oreogames.real.tractor.farmer.drive.farming.simulator", Log);
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Lantezo+Studio+-+Best+Shooting+Games+For+Free", Log);
	}

	[Fact]
	public void StartRequestsAdsShowsTheSplashAndOffersTheRewardedVideoOnce()
	{
		// A first visit, isMain unset, shows the banner and splash once, saves isMain as 1 and
		// offers the rewarded video.
		BuildMenu();
		Assert.Equal(1, Count("AdMob banner shown"));
		Assert.Equal(1, Count("StartApp splash shown"));
		Assert.Equal(0, Count("Chartboost interstitial at Home Screen shown"));
		Assert.Equal(1, PlayerPrefs.GetInt("isMain"));
		Assert.True(menu.AdmobRewadsBtn.activeSelf);

		// The rewarded video shows within 2 frames and its button hides.
		menu.ShowReward();
		Run(2);
		Assert.Equal(1, Count("AdMob rewarded video shown"));
		Assert.False(menu.AdmobRewadsBtn.activeSelf);
	}

	[Fact]
	public void ReturningToTheMenuShowsAChartboostInterstitial()
	{
		// isMain already 1 marks a return to the menu: a home-screen interstitial shows instead of
		// the splash.
		PlayerPrefs.SetInt("isMain", 1);
		BuildMenu();
		Assert.Equal(1, Count("Chartboost interstitial at Home Screen shown"));
		Assert.Equal(0, Count("StartApp splash shown"));
	}

	[Fact]
	public void VehicleMenuButtonsLoadTheirScenes()
	{
		var scenes = new[] { "ExcavatorControll", "CraneControll", "BullDozerControls", "LifterControlls" };
		for (var i = 0; i < 4; i++)
		{
			// A new controller each round, since each load removes every object.
			var main = Add<MainController>("Main");
			new System.Action[] { main.Excavator, main.CraneControll, main.BullDozerControls, main.LifterControlls }[i]();
			Engine.Frame(0.25f);
			Assert.Equal(scenes[i], SceneManager.GetActiveScene().name);
		}
	}
}
