/*
 * Runs the gameplay scene's UI. Button presses arrive as names at OnButtonClick, which acts only
 * on names expected in the current StaticVariables.mGameState; the failure and completion paths
 * set that state to None while their delays run, so clicks in between are ignored. It opens the
 * pause, instruction, retrieve and result panels, routes ads, purchases and sharing through
 * ExternalInterfaceHandler with callbacks back into this class, and leaves the scene by naming
 * MenuScene in StaticVariables and loading LoadingScene. Checkpoints set by UpdateCheckPoint
 * decide whether a failure first offers a video resume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using Stores;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class UIHandler : MonoBehaviour
{
	//--------------- UI Handler
	public static UIHandler Instance;
	//	---------- Outside Objects
	public GameObject obj_LF;
	public GameObject obj_LC;
	public GameObject obj_Pause;
	public GameObject obj_Instruction;
	public GameObject obj_RetriveLevel;
	/// <summary>
	/// Null until UpdateCheckPoint is called; ShowLevelFail uses it to choose between the retrieve
	/// offer and the fail panel.
	/// </summary>
	private Transform _CheckPoint;
	public Text _SoundTxt;
	public Text _cointoAdd;
	public GameObject _cointoAddParent;
	[HideInInspector]
	public int iTotalExtraRewards;
	/// <summary>
	/// CheckForButtonVisibility hides entries 0 and 1, so at least two are needed.
	/// </summary>
	public GameObject[] unlockall;
	void Awake ()
	{

		// Applies the saved mute state before any sound plays and sets the sound button label to
		// match.
		AudioListener.volume = StaticVariables.iSoundStatus;
		SetSoundState ();
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound (eBGSoundSource.Theme1);
		}
		// OnEnable also sets Instance and OnDisable clears it, so it is null while this object is
		// disabled.
		Instance = this;
	}

	void OnEnable ()
	{
		if (Instance == null) {
            Instance = this;
		}
    }

    void OnDisable()
    {
        if (Instance)
        {
			Instance = null;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Clearing both flags means a Home exit opens the menu's default panel; Next and Retry set
		// one again before leaving.
		StaticVariables.b_isShowCharacterSelection = false;
		StaticVariables.b_isShowLevelSelection = false;
		// The key reads as 0 until the Ok button saves 1, so the instructions appear 0.75 seconds
		// after the first start only; Invoke calls ShowInstruction by name.
		if (PlayerPrefs.GetInt ("Ins_CC") != 1) {
			Invoke ("ShowInstruction", 0.75f);
		}

		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.GamePlay);
	}

	// Update is called once per frame
	void Update ()
	{
	}

		
	public void OnButtonClick (string _btnName)
	{
		// The click sound plays for every button, including names the current state ignores.
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.Button);
		}
		Debug.Log ("State: " + StaticVariables.mGameState + ":::" + _btnName);
		// States without a case here, such as None, ignore every button.
		switch (StaticVariables.mGameState) {
		//	--------- Button Callback
		case eGAMESTATE.GamePlay:
			{
				if (_btnName == "Pause") {
					ShowPause ();
				}
				break;
			}
		case eGAMESTATE.LevelFailed:
			{
				//------------
				if (_btnName == "Retry") {
					OnRetryClick ();
				} else if (_btnName == "Home") {
					OnHomeClick ();
				} else if (_btnName == "MG") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				} else if (_btnName == "Free500") {
					OnShowVideo (1);
				} else if (_btnName == "UnlockAll") {
					// The purchase result comes back through InAppPurchaseCallback.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppPurchaseCallback);
				}
				break;
			}

		case eGAMESTATE.LevelComplete:
			{
				if (_btnName == "Next") {
					OnNextClick ();
				} else if (_btnName == "Retry") {
					OnRetryClick ();
				} else if (_btnName == "Home") {
					OnHomeClick ();
				} else if (_btnName == "MG") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				} else if (_btnName == "Free500") {
					OnShowVideo (1);
				} else if (_btnName == "2X") {
					// "2X" asks for the reward video with OnVideoSuccess as callback, while
					// "Free500" requests the coin video with none.
					OnShowVideo (2);
				} else if (_btnName == "Like") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBLike);
				} else if (_btnName == "Share") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare);
				} else if (_btnName == "UnlockAll") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppPurchaseCallback);														}
				break;
			}
		case eGAMESTATE.PauseMenu:
			{
				if (_btnName == "Resume") {
					OnResumeClick ();
				} else if (_btnName == "Retry") {
					OnRetryClick ();
				} else if (_btnName == "Home") {
					OnHomeClick ();
				} else if (_btnName == "Sound") {
					// The toggle needs SoundsHandler, but the label is refreshed from iSoundStatus
					// either way.
					if (SoundsHandler.Instance) {
						SoundsHandler.Instance.ChangeSoundState ();
					}
					SetSoundState ();
				} else if (_btnName == "Free500") {
					OnShowVideo (1);
				} else if (_btnName == "MG") {
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
				break;
			}
		case eGAMESTATE.Instruction:
			{
				if (_btnName == "Ok") {
					OnInstructionOkClick ();
				}
				break;
			}
		case eGAMESTATE.RetriveLevel:
			{
				if (_btnName == "Resume") {
					onRetriveClick ();
				} else if (_btnName == "Cancel") {
					OnRetriveCancel ();
				}
				break;
			}
		}
	}

	private void SetSoundState ()
	{
		if (StaticVariables.iSoundStatus == 1) {
			_SoundTxt.text = "Sound On";
		} else {
			_SoundTxt.text = "Sound Off";
		}
	}

	private void OnShowVideo (int videoID)
	{
		if (videoID == 1) {
			//-------- External Call For Free Coin Videos.
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds);
		} else if (videoID == 2) {
			//-------- External Call For Reward Video Ads.
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RewardVideoAds, OnVideoSuccess);
		}
	}

	//------------- Delegate Observer 
	public void OnVideoSuccess (eBUTTON_CALL_STATE mVideoState)
	{
		// Acts only on a reward-video result; obj_LC must carry a LevelCompleteAnimation.
		if (mVideoState == eBUTTON_CALL_STATE.RewardVideoAds) {
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Rewards are doubled Successfully!");
			obj_LC.GetComponent<LevelCompleteAnimation> ().Video2XRewards ();
		}
	}
        

	//	*******************************************************
	//	----------- Instruction Panel handler.
	//	============ To ShowInstruction To user.
	public void ShowInstruction ()
	{
		StaticVariables.mGameState = eGAMESTATE.Instruction;
		obj_Instruction.SetActive (true);
	}

	private void OnInstructionOkClick ()
	{
		// Saving the flag keeps Start from showing the instructions again in later sessions.
		PlayerPrefs.SetInt ("Ins_CC", 1);
		obj_Instruction.SetActive (false);
		StaticVariables.mGameState = eGAMESTATE.GamePlay;
	}

	//	*******************************************************
	//	============ To ShowRetrive To user.
	//	============ on Level Fail with a checkpoint
	//	-----------
	public void ShowRetriveLevel ()
	{
		// The game is paused before the state changes so play stops while the offer is shown.
		GameController.Instance.OnPause ();
		StaticVariables.mGameState = eGAMESTATE.RetriveLevel;
		obj_RetriveLevel.SetActive (true);
	}

	//	---------------- if Clicked on Retrive Level yes
	private void onRetriveClick ()
	{
		// The checkpoint resume happens only when the ad reports success through
		// OnRetriveVideoSuccess.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ResumeVideoAds, OnRetriveVideoSuccess);
	}

	public void OnRetriveVideoSuccess (eBUTTON_CALL_STATE mVideo)
	{
		if (mVideo == eBUTTON_CALL_STATE.ResumeVideoAds) {
			// None leaves every button ignored until other code sets a state.
			StaticVariables.mGameState = eGAMESTATE.None;
			GameController.Instance.OnResumeGameSuccess (_CheckPoint);
			obj_RetriveLevel.SetActive (false);
		}
	}

	//	---------------- if Clicked on Retrive Level No
	private void OnRetriveCancel ()
	{
		StaticVariables.mGameState = eGAMESTATE.None;
		obj_RetriveLevel.SetActive (false);
		// Declining shows the fail panel at once, without the three second delay ShowLevelFail
		// uses.
		EnabledLevelFailAfterDelay ();
	}

	//	*******************************************************
	//	============ To ShowPause To user.
	//	============ on GamePlay to Pause the game.
	public void ShowPause ()
	{
		GameController.Instance.OnPause ();
		StaticVariables.mGameState = eGAMESTATE.PauseMenu;
		obj_Pause.SetActive (true);
	}

	//	*******************************************************
	//	============ To UpdateCheckpoint.
	public void UpdateCheckPoint (Transform _pt)
	{
		_CheckPoint = _pt;
	}

	//	*******************************************************
	//	============ To UpdateReward.
	//	============ on CheckPoint initiation.
	public void UpdateReward ()
	{
		// Integer Random.Range excludes the upper bound, so each reward is 50 to 149; rewards of
		// 80 and 120 at two checkpoints make iTotalExtraRewards 200.
		int _c = UnityEngine.Random.Range (50, 150);
		iTotalExtraRewards += _c;
        _cointoAdd.text = "+" + _c;
		_cointoAddParent.SetActive (true);
		// Removing the running iTween lets a second checkpoint restart the shake with its own 2
		// seconds instead of stacking a second tween.
		if (_cointoAddParent.GetComponent<iTween> ()) {
			DestroyImmediate (_cointoAddParent.GetComponent<iTween> ());
		}
		// When the 2 second shake ends, iTween calls DisableAfterDelay by name to hide the label
		// again.
		iTween.ShakeScale(_cointoAddParent, iTween.Hash("amount", Vector3.one*0.05f, "time" ,2f, "easetype", iTween.EaseType.linear, "oncomplete", "DisableAfterDelay", "oncompletetarget", this.gameObject ));
	}

	public void DisableAfterDelay ()
	{
		_cointoAddParent.SetActive (false);
	}

	//	*******************************************************
	//	============ To ShowLevelFail To user.
	//	============ on Level Fail
	//	-----------
	public void ShowLevelFail ()
	{
		// None during the 3 second wait keeps buttons from reacting before a panel appears.
		StaticVariables.mGameState = eGAMESTATE.None;
		if (_CheckPoint == null ) {
			Invoke ("EnabledLevelFailAfterDelay", 3f);
		} else {
			Invoke ("ShowRetriveLevel", 3f);
		}
	}

	private void EnabledLevelFailAfterDelay ()
	{
		StaticVariables.mGameState = eGAMESTATE.None;
		// The panel is activated before its animation starts; the coroutine runs on this
		// component, and LevelFailed is handed over for the animation to apply.
		obj_LF.SetActive (true);
		StartCoroutine (obj_LF.GetComponent<LevelFailAnimation> ().EntryAnimation (eGAMESTATE.LevelFailed));
		// Hides the unlock-all buttons if every level and car is already unlocked.
		CheckForButtonVisibility();
	}
	//	-----------
	//	*******************************************************
	//	============ To ShowLevelComplete To user.
	//	============ on Level Complete
	//	-----------
	public void ShowLevelComplete ()
	{
		StaticVariables.mGameState = eGAMESTATE.None;
		Invoke ("EnableLevelComplete", 3f);
	}
        
	private void EnableLevelComplete()
    {
		StaticVariables.mGameState = eGAMESTATE.None;
		//-----
		obj_LC.SetActive (true);
		StartCoroutine (obj_LC.GetComponent<LevelCompleteAnimation> ().EntryAnimation (eGAMESTATE.LevelComplete));
		CheckForButtonVisibility();
		//------

	}

	//	*******************************************************
	//	-----------	Button Handling
	//	-----------

	private void OnResumeClick ()
	{
		obj_Pause.SetActive (false);
		// GamePlay is restored before GameController resumes, so the Pause button works again.
		StaticVariables.mGameState = eGAMESTATE.GamePlay;
		GameController.Instance.OnResume ();
	}

	private void OnNextClick ()
	{
		//-------- Loads level selection panel
		StaticVariables.b_isShowLevelSelection = true;
		// Next and Retry differ only in the selection flag they set; the scene to load is stored
		// before switching to LoadingScene.
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene ("LoadingScene");
    }

    private void OnRetryClick()
    {
        //-------- Loads character selection panel
        StaticVariables.b_isShowCharacterSelection = true;
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene ("LoadingScene");
	}

	private void OnHomeClick ()
	{
		// No selection flag is set, so the menu keeps the flags Start cleared.
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene ("LoadingScene");
	}


	//	---------- InApp Callback
	public void InAppPurchaseCallback (eBUTTON_CALL_STATE mSta)
	{
		
		// Only an unlock-all result changes data; the button check runs whatever result arrives.
		if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels_Character) {
			//-------- Update Pur Status
			StaticVariables.strUnlockedCars = "1111111111";
			StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Cars and Levels are unlocked Successfully!");
		}
		CheckForButtonVisibility ();
	}
	//-------
	public void CheckForButtonVisibility()
	{
		bool blevel = false;
		bool bcar = false;
		if (StaticVariables.iUnlockedLevels >= StaticVariables.iTotalLevels) {
			blevel = true;
		}

		if (StaticVariables.strUnlockedCars == "1111111111") {
			bcar = true;
		}

		// Both buttons are hidden only when levels and cars are all unlocked; all levels with a
		// car string of "1111111110" leaves them as they are, and nothing here shows them again.
		if (blevel && bcar) {
			unlockall [0].SetActive (false);
			unlockall [1].SetActive (false);
		}
	}

}
