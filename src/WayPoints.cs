using UnityEngine;

/// <summary>
/// While enabled, moves its object along the waypoints in order at speed, looping from the last
/// back to the first.
/// </summary>
public class WayPoints : MonoBehaviour {

	public Transform[] waypoints;
	public float speed;
	int current;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, waypoints [current].position, speed * Time.deltaTime);
		if (transform.position == waypoints [current].position) {
			current = (current + 1) % waypoints.Length;
		}
	}
}
