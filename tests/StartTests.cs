using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Host
{
	[Fact]
	public void SplashLoadsSceneOneAfterOneSecondWithTheStartAppSplash()
	{
		Obj("Splash").AddComponent<Splash>();
		Engine.Frame(0);
		Run(3);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Run(1);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, PlayerPrefs.GetInt("isMain"));
		Assert.Equal(1, Count("StartApp splash shown"));
	}
}
