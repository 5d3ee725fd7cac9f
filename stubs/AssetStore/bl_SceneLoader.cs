// Stand-in for Scene Loader's loader (an Asset Store package): loads the scene straight away,
// without its loading screen.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel(string level) { SceneManager.LoadScene(level); }
}
