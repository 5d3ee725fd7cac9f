/*
 * Makes a NavMeshAgent wander: whenever it has no path, a random point within Radius of the object
 * is moved onto the NavMesh and set as its destination.
 */
using UnityEngine;
using UnityEngine.AI;

public class bl_RandomBot : MonoBehaviour {

	NavMeshAgent m_Agent;

	[SerializeField] float Radius = 50f;

	void FixedUpdate(){
		if (!Agent.hasPath) {
			RandomBot ();
		}
	}

	void RandomBot(){
		Vector3 r_point = Random.insideUnitSphere * Radius;
		r_point += transform.position;

		NavMeshHit hit =new NavMeshHit();
		NavMesh.SamplePosition (r_point,out hit,75f,1);
		Vector3 finalPosition = hit.position;

		Agent.SetDestination (finalPosition);
	}

	/// <summary>
	/// Looks up the agent on first use and caches it for later calls.
	/// </summary>
	NavMeshAgent Agent {
		get {
			if (m_Agent == null) {
				m_Agent = GetComponent<NavMeshAgent> ();
			}
			return m_Agent;
		}
	}
}
