/*
 * Pulses colour or alpha on whichever SpriteRenderer, MeshRenderer, Light, CanvasGroup or Outline
 * this object has. PingPong(Time.time × speed, 1) runs 0 to 1 and back, so a full cycle takes 2 /
 * speed seconds; speed 2 gives one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class flasher : MonoBehaviour {

	public float speed;
	void Update()
	{
		if (GetComponent<SpriteRenderer> ()) {
			GetComponent<SpriteRenderer> ().material.color = Color.Lerp (Color.grey, Color.yellow,  Mathf.PingPong(Time.time * speed, 1));
		}
		if (GetComponent<MeshRenderer> ()) {
			GetComponent<MeshRenderer> ().material.color = Color.Lerp (Color.red, Color.yellow,  Mathf.PingPong(Time.time * speed, 1));
		}
		if (GetComponent<Light> ()) {
			GetComponent<Light> ().color = Color.Lerp (Color.red, Color.yellow, Mathf.PingPong (Time.time * speed, 1));
		}
		if (GetComponent<CanvasGroup> ()) {
			GetComponent<CanvasGroup> ().alpha = Mathf.Lerp (0.4f, 1, Mathf.PingPong (Time.time * speed, 1));

		}
		if (GetComponent<Outline> ()) {
			GetComponent<Outline> ().effectColor = Color.Lerp (Color.yellow, Color.white, Mathf.PingPong (Time.time * speed, 1));
		}
	}
}
