/*
 * When a joint on this object breaks, every CarController in the scene gets OnChainBroke, which
 * fails the level once. The list of cars is looked up on the first break and then cached.
 */
using UnityEngine;

#pragma warning disable CS0168, CS0219

public class JointBrokenScript : MonoBehaviour {

	CarController[] _carControllerScripts;
	void OnJointBreak( float breakForce ) {
		if (_carControllerScripts == null) {
			_carControllerScripts = FindObjectsOfType <CarController> ();
		}
		foreach (var car in _carControllerScripts) {
			car.OnChainBroke ();
		}
	}
}
