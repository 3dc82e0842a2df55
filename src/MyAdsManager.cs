using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// My ads manager.
/// A script connected to my scene
/// </summary>
public class MyAdsManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake with no fallback lookup, so it stays null until this object wakes.
	/// </summary>
	public static MyAdsManager myScript;

	public enum PopUpTypes
	{
		Native,
		Design
	}

	/// <summary>
	/// Chooses how delayed rate and share prompts appear. Only Native shows anything.
	/// </summary>
	public PopUpTypes PopUpType;

	public enum AppsFlyerStates
	{
		None,
		InAppSucces,
		InAppFail,
		LC,
		LF,
		AchUnlocked
	}

	public AppsFlyerStates AppsFlyerState;

	public static bool _tempbool;

	public static string _tempNeedAt = "0";


	void Awake(){
		myScript = this;
		PlayGameServicesHandler.PlayGamesSignInEvent += AuthenticationResponse;
	}

	// Use this for initialization
	void Start () 
	{
	
	}

	void Call_GPAuthenticate(){
		// Prompts for sign-in only when not already signed in.
		if (!PlayGameServicesHandler.Instance.IsSignedIn) {
			PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
		}
	}

    public void Call_Authenticate(){
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

	public void ShowGPlusBtn()
	{
	}

	public void HideGPlusBtn()
	{
	}

	public void Call_AchShow()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements ();
   }

	public void Call_LbShow()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard ();
	}

	public void AchievementSubmit(int id)
	{
		PlayGameServicesHandler.Instance.UnlockAchievement (id);
	}

	public void Push_LB(int score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score);
		print ("Score Push Here");
	}

	public void Push_LB(long score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score);
		print ("Score Push Here");
	}

	/// <summary>
	/// Authentications response. for GPGS
	/// </summary>
	/// <param name="isLogIn">If set to <c>true</c> is log in.</param>
	public void AuthenticationResponse(bool isLogIn){
		if (isLogIn) {
	        ExternalInterfaceHandler.Instance.OnSignedInResponse ();
		} else {
            ExternalInterfaceHandler.Instance.OnSignedOutResponse ();
        }
	}

	/// <summary>
	/// Menu the ad.
	/// </summary>
	/// <param name="CurrentLevel">Current level.</param>
	public void MenuAd(int CurrentLevel){
		// Everything below runs only on an Android device; elsewhere this method does nothing.
		if (Application.platform == RuntimePlatform.Android) {


			Check_DiscountPopUp ();

			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatus (ReachedPage.Menu);
			}

			// Initial Call for logIn. also can be called at Any time, User is still not logged in
			if (!PlayerPrefs.HasKey ("FirstTime")) {
				Call_GPAuthenticate ();
				PlayerPrefs.SetString ("FirstTime", "Done");
			}
		}
	}

	/// <summary>
	/// Ingames the ad.
	/// </summary>
	/// <param name="CurrentLevel">Current level.</param>
	public void IngameAd(int CurrentLevel){
		if (Application.platform == RuntimePlatform.Android && AdsManager.Instance != null) {
			AdsManager.Instance.SetStatus (ReachedPage.InGame);
		}
	}

	/// <summary>
	/// Levels the comp ad.
	/// </summary>
	/// <param name="CurrentLevel">Current level.</param>
	public void LevelCompAd(int CurrentLevel){
		if (Application.platform == RuntimePlatform.Android) {
			
			if (AdsManager.Instance != null) {
				// Status is applied after levelCompleteAdDelay rather than immediately.
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);

				// The completed level is passed on with both the share and the rate prompt.
				AdsManager.Instance.ShowShareDialog (CurrentLevel);
				AdsManager.Instance.ShowRateDialog (CurrentLevel);
			}
		}
	}
	/// <summary>
	/// Levels the fail ad.
	/// </summary>
	/// <param name="CurrentLevel">Current level.</param>
	public void LevelFailAd(int CurrentLevel){
		if (Application.platform == RuntimePlatform.Android && AdsManager.Instance != null) {
			AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay);
		}
	}
		
	public void Call_RewardVideo(RewardType _videotype)
	{
		AdsManager.Instance.ShowRewardedVideo (_videotype);
	}

	public void Call_RewardVideo(int _videotype)
	{
		// Same int-to-RewardType mapping as the button script; 0–3 only.
		switch (_videotype) {
		case 0:
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
			break;
		case 1:
			AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
			break;
		case 2:
			AdsManager.Instance.ShowRewardedVideo (RewardType.WatchToResume);
			break;
		case 3:
			AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// We can Check which type ad video Succesfully shown to player.
	/// </summary>
	public void VideoSucces_WatchandEarn()
	{
		// The toast text says 500, the value of iCoin_Free; change them together.
		Add_Coins (StaticVariables.iCoin_Free);
		ShowToastMsg ("Congratulations you got 500 Coins..");
	}

	public void VideoSucces_UpgradeUnlock()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (RewardType.Unlock);
	}

	public void VideoSucces_ResumeGame()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (RewardType.WatchToResume);
	}

	public void VideoSucces_DoubleReward(){

		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (RewardType.DoubleReward);
	}

	public void Call_PuchaseCheck(int _value)
	{
		Purchaser.Instance.BuyProductID (_value);
	}

    /// <summary>
    /// Called when in app success. can also used to execute code
    /// </summary>
    /// <param name="_inAppId">In app identifier.</param>
    public void InAppSucces(int _inAppId){
        ExternalInterfaceHandler.Instance.OnReturn (eBUTTON_CALL_STATE.None,string.Empty);
	}

	public void Set_InAppPrice(Text _text, int _idcount)
	{
		// Shows the price text cached under the product id, or "Buy" when none is stored. _idcount
		// must index productIds.
		_text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id,"Buy");
	}

	public void InAppPacks_Succes(int CoinsCount){
		
	}

	public void UnlockAll_Levels(){
    }

	public void UnlockAll_Upgrades(){
    }

	public void UnlockAll_UpgradesnLevels(){
		UnlockAll_Upgrades ();
		UnlockAll_Levels ();
	}

	/// <summary>
	/// Checks the more games link. by using validate bool
	/// </summary>
	public void Check_MoreGamesLink(){
		AdsManager.Instance.ShowMoreGames ();
	}
		
	public void CheckRate (int CurrentLevel,float Delay)
    {
		// The loop keeps going after scheduling, so a level listed twice schedules the prompt
		// twice.
		for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++) 
		{
			// Skipped when strUnlockedCars equals "1111111111" or when every level is unlocked.
			if (AdsManager.Instance.rateLevels [i] == CurrentLevel && StaticVariables.strUnlockedCars != "1111111111" && StaticVariables.iUnlockedLevels != StaticVariables.iTotalLevels)
            {
                // The integer Range excludes its max, so this yields 0–2. A 1 (one in three) shows
                // the unlock dialog instead of rating.
                int _tempId = UnityEngine.Random.Range(0, 3);
                if (_tempId == 1)
                {
                    AdsManager.Instance.ShowUnlockDialog();
                    return;
                }
                // Invoked by method name, so renaming CallRateAfterDelay breaks this without a
                // compile error.
                Invoke ("CallRateAfterDelay", Delay);
            }
		}
	}

	public void CheckShare (int CurrentLevel,float Delay)
	{
		for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++) 
		{
			if (AdsManager.Instance.shareLevels [i] == CurrentLevel && StaticVariables.strUnlockedCars != "1111111111" && StaticVariables.iUnlockedLevels != StaticVariables.iTotalLevels)
            {
                // Here 1 or 2 (two in three) picks the unlock dialog, so share is scheduled only
                // one time in three.
                int _tempId = UnityEngine.Random.Range(0, 3);
                if (_tempId == 1 || _tempId==2)
                {
                    AdsManager.Instance.ShowUnlockDialog();
                    return;
                }
                // Invoked by name; keep it in step with CallShareAfterDelay.
                Invoke("CallShareAfterDelay", Delay);
			}
		}
	}

	void CallRateAfterDelay()
	{
		// Rated state is checked when the delay ends, not when the prompt was scheduled.
		if (!AdsManager.Instance.IsRated) {
			switch (PopUpType) {
			case PopUpTypes.Native:
				Native_Rate ();
				break;
			case PopUpTypes.Design:
				break;
			default:
				break;
			}
		}
	}

	void CallShareAfterDelay()
	{
		if (!AdsManager.Instance.IsShared) {
			switch (PopUpType) {
			case PopUpTypes.Native:
				Native_Share ();
				break;
			case PopUpTypes.Design:
				break;
			default:
				break;
			}
		}
	}
		


	public void Call_FBLike()
	{
		Application.OpenURL("https://www.facebook.com/galtara/");
	}

	public void Call_FbShare()
	{
		Debug.Log ("Share");
		FacebookHandler.Instance.Share ();
	}


	/// <summary>
	/// Shows the promo popup. you can ignore description,since it your work to enter description.
	/// </summary>
	/// <param name="Description">Description.</param>
	public void ShowPromoPopup(string Description)
	{
		AdsManager.Instance.ShowPromoPopup ();
	}


	/// <summary>
	/// Use this to add coins in game.
	/// </summary>
	/// <param name="_coins">Coins.</param>
	public void Add_Coins(int _coins){
		// No bounds are checked, so a negative amount subtracts coins.
		StaticVariables.iTotalCoins += _coins;
		UpdateInGameCoinText ();
	}

	/// <summary>
	/// Use this to get coins in game.
    /// </summary>
    public int Get_Coins() {
		return StaticVariables.iTotalCoins;
	}


	/// <summary>
    /// Show the native popup Of Share
    /// </summary>
    public void Native_Share(){
        AdsManager.Instance.ShowShareDialog();
	}

	public void Native_Share(int _currentlevel)
	{
        AdsManager.Instance.ShowShareDialog(_currentlevel);
	}

	/// <summary>
	/// Show the native popup of rate
	/// </summary>
	public void Native_Rate(){
        AdsManager.Instance.ShowRateDialog();
	}

    public void ShowToastMsg(string _string) {
        // Even a zero delay waits one frame before the toast shows.
        StartCoroutine(ShowToastMessage(_string, 0f));
    }

    public void ShowToastMsg(string _string,float _delay) {
        StartCoroutine(ShowToastMessage(_string, _delay));
    }

    IEnumerator ShowToastMessage(string _string,float _delay){
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the toast waits until time
        // resumes.
        yield return new WaitForSeconds(_delay);
        AdsManager.Instance.ShowToast(_string);
    }
	public void UpdateInGameCoinText(){
		
	}

	public void CheckInAppBtns(){
		
	}

	public void AppsFlyerTrackEvent(AppsFlyerStates _state,string _eventString){
		
	}

	public void Check_DiscountPopUp(){
		
	}
}
