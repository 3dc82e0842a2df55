/*
 * Activates the level chosen in StaticVariables and then the game manager object. The level number
 * becomes an index into _Levels through its position in the snow list or the desert list, checked
 * in that order. A level in neither list uses index 0.
 */
using UnityEngine;
using System.Linq;

#pragma warning disable CS0168, CS0219

public class LevelManager : MonoBehaviour {

	public static LevelManager Instance;
	public bool IsTesting =false;
	public int iLevelNo = 0;
	public GameObject obj_GameManager;
	public Transform _posStar;
	public GameObject[] _Levels;
	public RCC_AIWaypointsContainer _navContainerLM;

	void Awake() {
		Instance = this;
	}

	void OnEnable() {
		if (Instance == null) {
			Instance = this;
		}
		
	}
	
	void OnDisable() {
		if (Instance) {
			Instance = null;
		}
	}

	// Use this for initialization
	void Start () {
		iLevelNo = getLevelNo ();
		// The level is activated before obj_GameManager, so LevelData.Awake publishes _posStar
		// before anything under the manager wakes.
		_Levels [iLevelNo].SetActive (true);
		obj_GameManager.SetActive (true);
	}

	/// <summary>
	/// For example, if the selected level is the third entry of DesertLevelsArray and is not in
	/// SnowLevelsArray, this returns 2.
	/// </summary>
	int getLevelNo() {
		if (StaticVariables.SnowLevelsArray.Contains (StaticVariables.iSelectedLevel)) {
			return StaticVariables.SnowLevelsArray.IndexOf (StaticVariables.iSelectedLevel);
		} else if (StaticVariables.DesertLevelsArray.Contains (StaticVariables.iSelectedLevel)) {
			return StaticVariables.DesertLevelsArray.IndexOf (StaticVariables.iSelectedLevel);
		}
		return 0;
	}
}
