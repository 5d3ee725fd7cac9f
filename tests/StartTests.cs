/*
 * Checks the two timed loaders, the splash screen and the loading bar: each loads a scene by build
 * index once its time is up, checked frame by frame at 0.25 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : Host
{
	[Fact]
	public void SplashLoadsSceneOneAfterOneSecondWithTheStartAppSplash()
	{
		Obj("Splash").AddComponent<Splash>();
		Engine.Frame(0);
		// 3 frames, 0.75 seconds, are not yet the one second; the fourth frame loads scene 1.
		Run(3);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Run(1);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, PlayerPrefs.GetInt("isMain"));
		Assert.Equal(1, Count("StartApp splash shown"));
	}
}

public class LoadingTests : Host
{
	[Fact]
	public void TogglesFillEveryHalfSecondAndSceneTwoLoadsAfterTwentySeconds()
	{
		var loading = Add<LoadingScript>("Loading");
		// Forty toggles, one turned on every half second, 2 frames.
		loading.loadingToggle = new Toggle[40];
		for (var i = 0; i < 40; i++) loading.loadingToggle[i] = Add<Toggle>("Toggle " + i);
		Engine.Frame(0);
		Assert.True(loading.loadingToggle[0].isOn);
		Assert.False(loading.loadingToggle[1].isOn);
		Run(2);
		Assert.True(loading.loadingToggle[1].isOn);
		Assert.False(loading.loadingToggle[2].isOn);
		// After 79 frames, 19.75 seconds, toggle 39 is on; frame 80 ends the 20 seconds and loads
		// scene 2.
		Run(77);
		Assert.True(loading.loadingToggle[39].isOn);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Run(1);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}
}
