/*
 * Sets up and runs one race scene. Awake spawns the selected car at the level's start point and
 * points the RCC camera at it, and one second later the car's chain joints get their break limits.
 * When a chain breaks or the end point is reached, it plays the fail or complete cinematic on the
 * camera, end point and every car, then tells UIHandler. Resuming after a failure rebuilds the car
 * at a checkpoint and restores the AI waypoint index.
 */
using UnityEngine;

#pragma warning disable CS0168, CS0219

public class GameController : MonoBehaviour {

	public static GameController Instance;

	public GameObject obj_CoinParticle;
	public GameObject[] _cars;


	CharacterJoint[] _jointsInGame;
	GameObject _EnabledCar;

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

	RCC_Camera _scrCamera;
	void Awake() {
		StaticVariables.mGameState = eGAMESTATE.GamePlay;
		Instance = this;
		// Expects LevelManager.Instance._posStar to be set already, as LevelData.Awake does.
		SetCarData (LevelManager.Instance._posStar);
	}

	void SetCarData( Transform _posObj ) {
		// iSelectedCar is one-based, so car 1 uses _cars[0].
		_EnabledCar = Instantiate(_cars[StaticVariables.iSelectedCar - 1] , _posObj.position , _posObj.rotation);
		_EnabledCar.SetActive (true);
		_scrCamera = FindObjectOfType <RCC_Camera>();
		_scrCamera.playerCar = _EnabledCar.GetComponentInChildren<CameraRotationScripts>().transform;
		_jointsInGame = _EnabledCar.GetComponentsInChildren<CharacterJoint> ();
	}

	int wayPointCount;

	void Start() {
		Invoke ("SetJointAfterDelay", 1f);
	}


	void SetJointAfterDelay() {
		foreach (var joint in _jointsInGame) {
			// Each car index above the first adds 500 to both limits. For example, car 3 gets a
			// breakForce of 26000 and a breakTorque of 11000.
			joint.breakForce = 25000 + ((StaticVariables.iSelectedCar - 1) * 500);
			joint.breakTorque = 10000 + ((StaticVariables.iSelectedCar - 1)  * 500);
		}
	}

	Transform _resumePt;
	public void OnResumeGameSuccess( Transform posObj ) {
		_resumePt = posObj;
		Invoke ("ResumeAfterDelay", 0.2f);
	}

	void ResumeAfterDelay() {
		GameObject _car_old = _EnabledCar;


		// The AI waypoint index is read before the old objects are destroyed. Destroy takes effect
		// at the end of the frame, so SetPoint waits 0.1 seconds to find the new CarAI rather than
		// the old one.
		GameObject CarAI = GameObject.Find ("CarAI");
		wayPointCount = CarAI.GetComponent<RCC_AICarController> ().currentWaypoint;

		// Sets the respawn height to 2.2 on the checkpoint transform itself, so later uses of that
		// transform see the new height too.
		_resumePt.position = new Vector3 (_resumePt.position.x, 2.2f, _resumePt.position.z);
		SetCarData (_resumePt);
		Invoke ("SetJointAfterDelay", 0.1f);
		Destroy (_car_old);
		Destroy (CarAI);
		StaticVariables.mGameState = eGAMESTATE.GamePlay;

		Invoke ("SetPoint", 0.1f);

	}

	void SetPoint() {

		GameObject.Find ("CarAI").GetComponent<RCC_AICarController> ().SetCurrentWayPoint (wayPointCount);
	}

	public void ShowLevelFail() {
		SetLFCinematic ();
		UIHandler.Instance.ShowLevelFail ();
	}

	public void ShowLevelComplete() {
		SetLCCinematic ();
		UIHandler.Instance.ShowLevelComplete ();
	}

	public void OnPause() {
		CarController[] _carScripts = FindObjectsOfType <CarController> ();
		foreach (var car in _carScripts) {
			car.OnPause (true);
		}
	}

	public void OnResume() {

		CarController[] _carScripts = FindObjectsOfType <CarController> ();
		foreach (var car in _carScripts) {
			car.OnPause (false);
		}
	}

	private void SetLCCinematic() {
		StartCoroutine (FindObjectOfType<EndPointScript> ().waitforblast ());
		FindObjectOfType<CameraRotationScripts> ().OnLevelComplete ();

		CarController[] _carScripts = FindObjectsOfType <CarController> ();
		foreach (var car in _carScripts) {
			car.OnLC ();
		}
	}

	private void SetLFCinematic() {
		FindObjectOfType<CameraRotationScripts> ().OnLevelFailed ();

		CarController[] _carScripts = FindObjectsOfType <CarController> ();
		foreach (var car in _carScripts) {
			car.OnLF ();
		}
	}
}
