/*
 * Tunes the player car and AI cars and handles race events for them, reading the shared level
 * number and state flags in StaticVariables. Start sets speed limits by level. On levels 2 and
 * below, Update makes the AI follow the global move and brake flags; on higher levels a coroutine
 * raises AI speed every few seconds. Trigger hits and chain breaks end the round through
 * GameController, which then calls OnLC or OnLF on every car to stop it.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour {

	[Header("AI Related:")]
	public bool isAICar;
	RCC_AICarController _AICarScript;
	float m_fRandomVariationTime;
	RCC_CarControllerV3 _carControllerScript;
	public GameObject obj_FireEffects;
	Vector3 _velocity;
	float _fCarSpeed = 17f;

	// Use this for initialization
	void Start () {
		_carControllerScript = GetComponent<RCC_CarControllerV3>();
		if (isAICar) {
			_AICarScript = GetComponent<RCC_AICarController> ();
			SetDifficultyBasedOnLevels ();

			// On the first two levels the AI starts at a standstill and only gains speed once
			// Update sees the move flag set.
			if (StaticVariables.iSelectedLevel <= 2) {
				_fCarSpeed = 0;
			}
			_AICarScript.maximumSpeed = _fCarSpeed;

		}

		if (StaticVariables.iSelectedLevel <= 2) {
			_carControllerScript.maxspeed = 20f;

			if (!isAICar) {
				_carControllerScript.maxspeed = 16.5f;
				_carControllerScript.engineTorque = 750f;
				_carControllerScript.brakeTorque = 1500f;
				_carControllerScript.maxEngineRPM = 3500f;
				_carControllerScript.minEngineRPM = 1000f;
			}

		} else {
			_carControllerScript.maxspeed = 250f;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isAICar == false) {
			return;
		}
		if (StaticVariables.iSelectedLevel <= 2) {
			_AICarScript.maximumSpeed = _fCarSpeed;
			_AICarScript.inBrakeZone = StaticVariables.b_IsBreak;

			// Lerp with Time.deltaTime eases the speed toward zero each frame, so the car coasts
			// down. For example, at 60 fps a speed of 17 becomes about 16.7 after one frame.
			if (StaticVariables.b_IsMove == false && _fCarSpeed > 0) {
				_fCarSpeed = Mathf.Lerp (_fCarSpeed, 0f, Time.deltaTime);
			} else if (StaticVariables.b_IsMove == true && _fCarSpeed < 17f) {
				_fCarSpeed = 17f;
			}
		}
	}

	void SetDifficultyBasedOnLevels() {
		m_fRandomVariationTime = Random.Range (3f, 5f);
		StartCoroutine (ChangeAfterDelay ());
	}
	
	/// <summary>
	/// Reschedules itself every 5 to 8 seconds for the car's lifetime. Above level 2 each pass adds
	/// 3 or 4, because integer Random.Range excludes its upper bound. The speed is capped at 75.
	/// </summary>
	IEnumerator ChangeAfterDelay() 	{
		yield return new WaitForSeconds (m_fRandomVariationTime);
		
		m_fRandomVariationTime = Random.Range( 5f , 8f );
		if (StaticVariables.iSelectedLevel > 2) {
			_fCarSpeed += Random.Range( 3, 5);
		}
		if (_fCarSpeed > 75f) {
			_fCarSpeed = 75f;
		}
		_AICarScript.maximumSpeed = _fCarSpeed;
			StartCoroutine (ChangeAfterDelay ());
		
	}

	void OnTriggerEnter( Collider _col ) {
		// Triggers count only during GamePlay, and EndPoint switches the state to None, so no
		// later win or loss can follow.
		if (StaticVariables.mGameState != eGAMESTATE.GamePlay) {
			return ;
		}
		if (_col.CompareTag ("EndPoint") && isAICar == false) {
			StaticVariables.mGameState = eGAMESTATE.None;
			GameController.Instance.ShowLevelComplete ();
		} else if (_col.CompareTag ("CheckPoint") && isAICar == false) {
			UIHandler.Instance.UpdateCheckPoint (_col.transform);
		} else if (_col.CompareTag ("Coin")) {
			Instantiate(GameController.Instance.obj_CoinParticle , _col.gameObject.transform.position , Quaternion.identity );
			UIHandler.Instance.UpdateReward ();
			_col.gameObject.SetActive (false);
			_col.enabled = false;
		}
	}

	public void OnChainBroke() {
		if (StaticVariables.mGameState != eGAMESTATE.GamePlay) {
			return;
		}
		StaticVariables.mGameState = eGAMESTATE.None;
		GameController.Instance.ShowLevelFail ();
	}

	public void OnLC() {
		if (isAICar) {
			_AICarScript.maximumSpeed = 3f;
		}
		_carControllerScript.canControl = false;

		Rigidbody[] _wheelsRB = GetComponentsInChildren<Rigidbody> ();
		foreach (var rb in _wheelsRB) {
			rb.drag = 1f;
		}
		// Raising drag on every child Rigidbody and on the root lets the car roll to a halt once
		// control is removed.
		GetComponent<Rigidbody> ().drag = 1f;
	}

	public void OnLF() {
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.DroneBlast);
		}
		obj_FireEffects.SetActive (true);

		// Failure reuses the completion slowdown after playing the blast sound and showing the
		// fire effect.
		OnLC ();
	}

	public void OnPause(bool isPause) {
		gameObject.GetComponent<Rigidbody> ().isKinematic = isPause;
	}
}
