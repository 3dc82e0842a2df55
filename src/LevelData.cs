/*
 * On Awake, hands this level's player start point and AI waypoint container to
 * LevelManager.Instance, which must already exist.
 */
using UnityEngine;

#pragma warning disable CS0168, CS0219

public class LevelData : MonoBehaviour {

	public Transform _PlayerPos;
	public RCC_AIWaypointsContainer _navContainer;

	void Awake() {
		LevelManager.Instance._posStar = _PlayerPos;
		LevelManager.Instance._navContainerLM = _navContainer;

	}
}
