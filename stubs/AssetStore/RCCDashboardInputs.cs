// Stand-in for Realistic Car Controller's dashboard inputs (an Asset Store package): the player
// vehicle's speed, which the host sets as the car would drive.
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour
{
	/// <summary>The player vehicle's speed in km/h.</summary>
	public float KMH;
}
