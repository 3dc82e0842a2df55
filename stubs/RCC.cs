// Stand-in for the RCC car physics asset: holders of the fields that the game's scripts set. There
// is no physics here; the host reports triggers and the chain's break as the physics would.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float maxspeed = 240f;
	public float engineTorque = 1500f;
	public float brakeTorque = 2000f;
	public float maxEngineRPM = 7000f;
	public float minEngineRPM = 1000f;
	public bool canControl = true;
}

public class RCC_AICarController : MonoBehaviour
{
	public float maximumSpeed = 100f;
	public bool inBrakeZone;
	public int currentWaypoint;

	public void SetCurrentWayPoint(int index)
	{
		currentWaypoint = index;
	}
}

public class RCC_AIWaypointsContainer : MonoBehaviour { }
