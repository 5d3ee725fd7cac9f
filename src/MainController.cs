/*
 * Each public method switches straight to one scene by name through SceneManager, so these names
 * must match scenes in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainController : MonoBehaviour {
	public void Excavator()
	{
		SceneManager.LoadScene ("ExcavatorControll");
	}
	public void CraneControll()
	{
		SceneManager.LoadScene ("CraneControll");
	}
	public void BullDozerControls()
	{
		SceneManager.LoadScene ("BullDozerControls");
	}
	public void LifterControlls()
	{
		SceneManager.LoadScene ("LifterControlls");
	}
}
