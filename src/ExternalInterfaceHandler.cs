/*
 * Routes game requests for ads, purchases, social links and Play Games services to MyAdsManager,
 * SocialButtonEvents or AdsManager, and relays results back to the game. A caller may pass a
 * callback to OnExternalCallFromGame, which stores it in OnInterfaceCallback along with the button
 * state. OnReturn and OnVideoAdsViewSuccess each invoke that callback if it is set and then clear
 * it. Ad requests record the current level, and the ad methods pass it along.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

#pragma warning disable CS0168, CS0219

public class ExternalInterfaceHandler : MonoBehaviour {
	string _status = string.Empty;
	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
	public ExternalInterfaceCallBack OnInterfaceCallback;
	static ExternalInterfaceHandler mInstance = null;
	eBUTTON_CALL_STATE mButtonState;
	/// <summary>
	/// Lazy singleton. The first access builds a GameObject that is kept across scene loads and
	/// adds this component to it; later accesses return that same instance.
	/// </summary>
	public static ExternalInterfaceHandler Instance {
		get {
			if (mInstance == null) {
				GameObject mObj = new GameObject();
				mObj.name = "ExternalInterfaceHandler";
				DontDestroyOnLoad(mObj);
				mObj.AddComponent<ExternalInterfaceHandler>();
				mInstance = mObj.GetComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}
	bool isTesting =false;
	int AdLevelNo;
	/// <summary>
	/// Captures the selected level before dispatching, so the ad methods below, which read
	/// AdLevelNo, receive the level that was current at this call.
	/// </summary>
	public void OnAdsRelatedCalls(eADS_STATE mAdsState) {
		Debug.Log ("::"+mAdsState);
		
		AdLevelNo = StaticVariables.iSelectedLevel;

		switch (mAdsState) {
		case eADS_STATE.GamePlay:
			InGame_Ad_INT();
			break;
		case eADS_STATE.LevelComplete:
			LC_AD ();
			break;
		case eADS_STATE.LevelFailed:
			LF_AD();
			break;
		case eADS_STATE.Menu:
			Menu_Ad_INT();
			break;
		}
	}
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState , ExternalInterfaceCallBack onCallBack = null)
	{
		Debug.Log ("::" + _touchState);

		mButtonState = _touchState;
		// A null callback keeps any callback stored earlier instead of clearing it. That earlier
		// callback can then still fire, and it will receive this new button state.
		if (onCallBack != null) {
			OnInterfaceCallback = onCallBack;
		}

		switch (_touchState) {

		case eBUTTON_CALL_STATE.HideGPlus:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.HideGPlusBtn ();
			}
			break;
		case eBUTTON_CALL_STATE.ShowGPlus:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.ShowGPlusBtn ();
			}
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.ShowPromoPopup("Enter Promo Code and get 5000 coins for FREE!!");
			}
			break;
		case eBUTTON_CALL_STATE.ResumeVideoAds:
			if (MyAdsManager.myScript) {
	          MyAdsManager.myScript.Call_RewardVideo (RewardType.WatchToResume);
			}
			break;
		case eBUTTON_CALL_STATE.RewardVideoAds:
			if (MyAdsManager.myScript) {
			  MyAdsManager.myScript.Call_RewardVideo (RewardType.DoubleReward);
			}
			break;
		case eBUTTON_CALL_STATE.CoinVideoAds:
			if (MyAdsManager.myScript) {
			  MyAdsManager.myScript.Call_RewardVideo (RewardType.Coins);
			}
			break;
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			if (MyAdsManager.myScript) {
			  MyAdsManager.myScript.Call_RewardVideo (RewardType.Unlock);
			}
			break;
		// Each purchase button passes a fixed integer index: CoinPack1 to CoinPack5 pass 3 to 7,
		// RemoveAds passes 8, Discount passes 9, and the three unlock options pass 0 to 2.
		case eBUTTON_CALL_STATE.CoinPack1:
			if (MyAdsManager.myScript) {
			  MyAdsManager.myScript.Call_PuchaseCheck (3);
			}
			break;
		case eBUTTON_CALL_STATE.CoinPack2:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_PuchaseCheck (4);
			}
			break;
		case eBUTTON_CALL_STATE.CoinPack3:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_PuchaseCheck (5);
			}
			break;
		case eBUTTON_CALL_STATE.CoinPack4:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_PuchaseCheck (6);
			}
			break;
		case eBUTTON_CALL_STATE.CoinPack5:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_PuchaseCheck (7);
			}
			break;
		case eBUTTON_CALL_STATE.Discount:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_PuchaseCheck (9);
			}
			break;
		// These states, and the later cases with empty bodies, are accepted but do nothing.
		case eBUTTON_CALL_STATE.CoinPack6:
			break;
		case eBUTTON_CALL_STATE.CoinPack7:
			break;
		case eBUTTON_CALL_STATE.CoinPack8:
			break;
		case eBUTTON_CALL_STATE.CoinPack9:
			break;
		case eBUTTON_CALL_STATE.CoinPack10:
			break;
		case eBUTTON_CALL_STATE.RemoveAds:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_PuchaseCheck (8);
			}
			break;
		case eBUTTON_CALL_STATE.UnlockAllCharacter:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_PuchaseCheck (1);
			}
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_PuchaseCheck (0);
			}
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_PuchaseCheck (2);
			}
			break;
		case eBUTTON_CALL_STATE.UnlockAssaultUpgrades:
			break;
		case eBUTTON_CALL_STATE.UnlockSniperUpgrades:
			break;
		case eBUTTON_CALL_STATE.ResumeInApp :
			break;
		case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
			break;
			
		case eBUTTON_CALL_STATE.MoreGames:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Check_MoreGamesLink ();
			}
			break;
		case eBUTTON_CALL_STATE.FBShare:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_FbShare ();
			}
			break;
		case eBUTTON_CALL_STATE.FBLike:
			if (MyAdsManager.myScript) {
				 MyAdsManager.myScript.Call_FBLike ();
			}
			break;
		case eBUTTON_CALL_STATE.FreeCash_FB:
			if (SocialButtonEvents.Instance) {
				SocialButtonEvents.Instance.LikeGame( );
			}
			break;
		case eBUTTON_CALL_STATE.FreeCash_Insta:
			if (SocialButtonEvents.Instance) {
				SocialButtonEvents.Instance.InstaGame();
			}
			break;
		case eBUTTON_CALL_STATE.FreeCash_twitter:
			if (SocialButtonEvents.Instance) {
				SocialButtonEvents.Instance.Follow();
			}
			break;
		case eBUTTON_CALL_STATE.FreeCash_Youtube:
			if (SocialButtonEvents.Instance) {
				SocialButtonEvents.Instance.Subscribe();
			}
			break;
		case eBUTTON_CALL_STATE.Rate:
			AdsManager.Instance.RateGame();
			break;
		}
	}

	public void ShowToastMsg(string description){
		MyAdsManager.myScript.ShowToastMsg (description);
	}



	/// <summary>
	/// Only SubmitScore and SubmitAchievement use ScoreVal; every other state ignores it.
	/// </summary>
	public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState , int ScoreVal = 0) {
		switch (_touchState) {

		case eBUTTON_CALL_STATE.SignIn:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_Authenticate ();
			}
			break;
		case eBUTTON_CALL_STATE.ShowAchievement:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_AchShow ();
			}
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_LbShow ();
			}
			break;
		case eBUTTON_CALL_STATE.SubmitScore:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Push_LB (ScoreVal);
			}
			break;
		case eBUTTON_CALL_STATE.SubmitAchievement:
			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.AchievementSubmit (ScoreVal);
			}
			break;
		}
	}

	/// <summary>
	/// A None state falls back to the button state saved by the last OnExternalCallFromGame call.
	/// The callback is cleared after it runs, so it cannot fire twice for one request.
	/// </summary>
	public void OnReturn( eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None , string _status = "") {

		if (mState == eBUTTON_CALL_STATE.None) {
			mState = mButtonState;
		}
		if( OnInterfaceCallback != null ) {
			OnInterfaceCallback(mState);
		}
		OnInterfaceCallback = null;
	}

	public void OnSignedInResponse() {
		if (MenuHandler.Instance) {
			MenuHandler.Instance.SignInResponse();
		}
	}

	public void OnSignedOutResponse() {
		if (MenuHandler.Instance) {
			MenuHandler.Instance.SignOutCall();
		}
	}

	/// <summary>
	/// Maps a finished reward video back to the button state that requested it and invokes the
	/// pending callback. Coins, and any other type, run no callback but still clear it.
	/// </summary>
	public void OnVideoAdsViewSuccess(RewardType mRewardType) {
		Debug.Log ("TYPE ::" + mRewardType);
        if (mRewardType == RewardType.DoubleReward)
        {
            if (OnInterfaceCallback != null)
            {

                Debug.Log("CABB");
                OnInterfaceCallback(eBUTTON_CALL_STATE.RewardVideoAds);
            }
        }
        else if (mRewardType == RewardType.WatchToResume)
        {
            if (OnInterfaceCallback != null)
            {
                OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);
            }
        }
        else if(mRewardType == RewardType.Unlock)
		{
			if (OnInterfaceCallback != null)
			{
				OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
			}
		}
        OnInterfaceCallback = null;
	}
	
	/// <summary>
	/// Reads the stored label from PlayerPrefs, keyed by that product's id. It falls back to "Buy"
	/// when nothing is stored or when MyAdsManager is absent.
	/// </summary>
	public string getStringForBuyButtons(int buttonId)
	{
		string str = "Buy";
		if (MyAdsManager.myScript) {
			str = PlayerPrefs.GetString( AdsManager.Instance.productIds[buttonId].id , "Buy" );
		}
		return str;
	}
	
	public void InGame_Ad_INT() {
		if (MyAdsManager.myScript) {
			MyAdsManager.myScript.IngameAd(AdLevelNo);
		}
	}
	
	public void Menu_Ad_INT() {
		if (MyAdsManager.myScript) {
			MyAdsManager.myScript.MenuAd (AdLevelNo);
		}
	}
	
	/// <summary>
	/// After the level-complete ad, the same level number and 0.5 are passed to the rate and share
	/// checks.
	/// </summary>
	void LC_AD() {

		if (MyAdsManager.myScript == null) {
			return;
		}

		MyAdsManager.myScript.LevelCompAd (AdLevelNo);
		MyAdsManager.myScript.CheckRate (AdLevelNo, 0.5f);
		MyAdsManager.myScript.CheckShare (AdLevelNo, 0.5f);
	}

	void LF_AD() {
		if (MyAdsManager.myScript) {
			MyAdsManager.myScript.LevelFailAd (AdLevelNo);
		}
	}
}
