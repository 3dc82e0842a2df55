using UnityEngine;

/// <summary>
/// Counts the whole seconds played in the level; time passes only while the state is GamePlay.
/// </summary>
public class GameTimerHandler : MonoBehaviour {

	public static GameTimerHandler Instance;
	float fPlayTime;
	public int iLevelTime { get { return Mathf.FloorToInt (fPlayTime); } }

	void Awake() {
		Instance = this;
	}

	void Update() {
		if (StaticVariables.mGameState == eGAMESTATE.GamePlay) {
			fPlayTime += Time.deltaTime;
		}
	}
}
