// Stand-in for the ads plug-in (interstitials, rewarded videos, dialogs and prompts). No ad network
// here: an interstitial or dialog is a line on standard output, and a rewarded video plays through
// at once and is reported to MyAdsManager as watched.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum RewardType { Coins, Unlock, WatchToResume, DoubleReward }

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

[Serializable]
public class ProductId
{
	public string id;
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public ProductId[] productIds;
	public bool isDiscountOn = true;
	public List<int> rateLevels;
	public List<int> shareLevels;
	public float levelCompleteAdDelay = 1f;
	public float levelFailAdDelay = 1f;
	public float nextSceneLoadingDelay = 0.5f;
	public string menuAdMarketUrl = "market://details?id=menu.ad.game";
	public string rateUrl = "market://details?id=this.game";
	public string moreGamesUrl = "market://search?q=pub:this.publisher";

	public bool IsRated { get { return PlayerPrefs.GetInt("IsRated") == 1; } }
	public bool IsShared { get { return PlayerPrefs.GetInt("IsShared") == 1; } }

	void Awake()
	{
		Instance = this;
	}

	public void RateGame()
	{
		PlayerPrefs.SetInt("IsRated", 1);
		Application.OpenURL(rateUrl);
	}

	public void ShowRewardedVideo(RewardType type)
	{
		Debug.Log("video: " + type + " watched");
		switch (type) {
		case RewardType.Coins:
			MyAdsManager.myScript.VideoSucces_WatchandEarn();
			break;
		case RewardType.Unlock:
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
			break;
		case RewardType.WatchToResume:
			MyAdsManager.myScript.VideoSucces_ResumeGame();
			break;
		case RewardType.DoubleReward:
			MyAdsManager.myScript.VideoSucces_DoubleReward();
			break;
		}
	}

	public void SetStatus(ReachedPage page)
	{
		Debug.Log("interstitial: " + page);
		CrashlyticsHandler.TrackEvent(page, StaticVariables.iSelectedLevel);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay)
	{
		StartCoroutine(StatusAfterDelay(page, delay));
	}

	IEnumerator StatusAfterDelay(ReachedPage page, float delay)
	{
		yield return new WaitForSeconds(delay);
		SetStatus(page);
	}

	public void ShowShareDialog(int level = 0) { Debug.Log("dialog: share"); }
	public void ShowRateDialog(int level = 0) { Debug.Log("dialog: rate"); }
	public void ShowUnlockDialog() { Debug.Log("dialog: unlock all"); }
	public void ShowPromoPopup() { Debug.Log("dialog: promo code"); }
	public void ShowMoreGames() { Application.OpenURL(moreGamesUrl); }
	public void ShowToast(string message) { Debug.Log("toast: " + message); }

	public IEnumerator LoadNextLevel(float delay)
	{
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene(StaticVariables.sSceneToBeLoaded);
	}
}
