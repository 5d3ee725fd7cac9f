// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). A scene's objects are built
// by the host, which SceneManager.sceneLoaded tells of each load.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		/// <summary>Empty where the scene was loaded by index.</summary>
		public string name { get; internal set; }

		/// <summary>-1 where the scene was loaded by name.</summary>
		public int buildIndex { get; internal set; }
	}

	public enum LoadSceneMode { Single, Additive }

	/// <summary>A load happens at the end of the frame: every object goes, then the scene changes.</summary>
	public static class SceneManager
	{
		static Scene active;
		internal static Scene? requested;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(string sceneName) { requested = new Scene { name = sceneName, buildIndex = -1 }; }

		public static void LoadScene(int sceneBuildIndex) { requested = new Scene { name = "", buildIndex = sceneBuildIndex }; }

		internal static void Loaded(Scene scene)
		{
			active = scene;
			sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			active = new Scene { name = "", buildIndex = 0 };
			requested = null;
			sceneLoaded = null;
		}
	}
}
