// Stand-in for Unity's navigation (UnityEngine.AI): the NavMesh is the ground plane y = 0, and an
// agent walks straight to its destination.
namespace UnityEngine.AI
{
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;

		/// <summary>True from SetDestination until the agent is there.</summary>
		public bool hasPath { get; private set; }

		public Vector3 destination { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal override void Call(string message, object value = null)
		{
			if (message != "Update" || !hasPath) return;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
			hasPath = transform.position != destination;
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public static class NavMesh
	{
		/// <summary>Puts the point on the ground plane when it lies within maxDistance of it.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit();
			if (System.Math.Abs(sourcePosition.y) > maxDistance) return false;
			hit.position = new Vector3(sourcePosition.x, 0, sourcePosition.z);
			return true;
		}
	}
}
