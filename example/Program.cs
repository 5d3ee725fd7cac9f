// The start: does the part of Unity's player. It builds scene 0, which holds Splash, runs frames
// until scene 1 loads, and prints what happened.
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static void Main()
	{
		Engine.Reset();
		var loaded = false;
		SceneManager.sceneLoaded += (scene, mode) => loaded = scene.buildIndex == 1;
		new GameObject("Splash").AddComponent<Splash>();
		Engine.Frame(0);
		while (!loaded && Time.time < 10)
		{
			Engine.Frame(0.25f);
		}
		System.Console.WriteLine(loaded
			? "Scene 1 loaded after " + Time.time + " s; isMain is " + PlayerPrefs.GetInt("isMain")
			: "Scene 1 did not load");
		System.Environment.ExitCode = loaded ? 0 : 1;
	}
}
