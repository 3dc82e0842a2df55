/*
 * Forwards most UI button presses to handler singletons for sign-in, achievements, leaderboards,
 * purchases, rating, promo codes, sharing and rewarded videos; the like button opens a web page
 * directly, and the class keeps no state beyond a static reference to itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class BtnAct_AdsRelated : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance and stays null until one has
    /// woken.
    /// </summary>
    public static BtnAct_AdsRelated myScript;

    void Awake(){
        myScript = this;
    }

	// Use this for initialization
	void Start () 
    {
	
    }

    public void Call_Authenticate(){
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    public void Call_MoreGames()
    {
        // Does nothing until some MyAdsManager has run its Awake and set the static reference.
        if (MyAdsManager.myScript != null) {
            MyAdsManager.myScript.Check_MoreGamesLink ();
        }
    }

    public void Call_FBLike()
    {
        Application.OpenURL("https://www.facebook.com/galtara/");
    }

    public void Call_FbShare()
    {
        FacebookHandler.Instance.Share ();
    }

    public void Call_Feedback()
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

    public void Call_PromoCode()
    {
        AdsManager.Instance.ShowPromoPopup ();
    }

    public void Call_RateGame()
    {
        AdsManager.Instance.RateGame ();
    }

    public void Call_PuchaseCheck(int _value)
    {
        Purchaser.Instance.BuyProductID (_value);
    }

    public void Call_FBWithOutId()
    {
    }

    public void Call_RewardVideo(RewardType _videotype)
    {
        AdsManager.Instance.ShowRewardedVideo (_videotype);
    }

    /// <summary>
    /// Integer overload for callers that pass a plain number: 0 is Coins, 1 Unlock, 2 WatchToResume
    /// and 3 DoubleReward; any other value shows no video.
    /// </summary>
    public void Call_RewardVideo(int _videotype)
    {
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
}
