/*
 * Facts that check single components in isolation: the music fade, button press scaling, popup
 * coroutines, coin spin, analytics logging, the menu ad, the ad button routes and the price and
 * coin labels. Some tests build game objects in code and start the handlers' coroutines through an
 * empty MonoBehaviour.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartTests : GameTest
{
	[Fact]
	public void P1_MusicFadesInAndEffectsPlay()
	{
		// The first AudioSource on the sound handler carries the music. It fades to 0.5 in the
		// menu and to 0.25 in a level.
		AudioSource music = Find<SoundsHandler>().GetComponents<AudioSource>()[0];
		Run("wait 3.1");
		Assert.Equal(0.5f, music.volume);
		UnityEngine.SceneManagement.SceneManager.LoadScene("MenuScene");
		Run("wait 0.2");
		// Splitting on the line gives two parts, so the menu music was started exactly once even
		// after the menu reloaded.
		Assert.Equal(2, Output.Split("sound: MenuMusic").Length);
		PlayLevel();
		Run("wait 3.1");
		Assert.Equal(0.25f, music.volume);
		Assert.Contains("sound: Click", Output);
	}

	[Fact]
	public void P2_ButtonPressShrinksAndSpringsBack()
	{
		Run("wait 2");
		Menu("Play");
		Run("press Lvl1/Unlocked");
		Transform button = Find("Lvl1").transform.Find("Unlocked");
		// After 0.05 seconds the button has shrunk to between 0.9 and 0.95. After 0.2 more it is
		// back at full size and its iTween component is removed.
		Run("wait 0.05");
		Assert.InRange(button.localScale.x, 0.9f, 0.95f);
		Run("wait 0.2");
		Assert.Equal(Vector3.one, button.localScale);
		Assert.Null(button.GetComponent<iTween>());
	}

	/// <summary>
	/// Exists only to run the coroutines the test starts by hand.
	/// </summary>
	class Runner : MonoBehaviour { }

	[Fact]
	public void P3_PopUpAnimations()
	{
		GameObject popUp = new GameObject("PopUp");
		PopUpAnimationHandler handler = popUp.AddComponent<PopUpAnimationHandler>();
		handler.obj_CenterFade = popUp.AddComponent<CanvasGroup>();
		handler.ScaleObjs = new[] { new GameObject("Item") };
		handler.ScaleObjs[0].transform.parent = popUp.transform;
		Runner runner = new GameObject("Runner").AddComponent<Runner>();
		// The entry coroutine sets the state only at its end: the state is not yet Shop at 0.5
		// seconds but is Shop by 0.7.
		runner.StartCoroutine(handler.EntryAnimation(eGAMESTATE.Shop));
		Run("wait 0.5");
		Assert.NotEqual(eGAMESTATE.Shop, StaticVariables.mGameState);
		Run("wait 0.2");
		Assert.Equal(eGAMESTATE.Shop, StaticVariables.mGameState);
		runner.StartCoroutine(handler.ExitAnimation());
		Run("wait 0.6");
		Assert.False(popUp.activeSelf);

		GameObject panel = new GameObject("Panel");
		panel.SetActive(false);
		PopUpAnimation anim = panel.AddComponent<PopUpAnimation>();
		anim.obj_FadeObj = panel;
		panel.AddComponent<CanvasGroup>();
		anim.obj_MoveCenterObject = new GameObject("Center");
		// The center object starts at y 900 and is back at 900 once the exit animation finishes.
		anim.obj_MoveCenterObject.transform.localPosition = new Vector3(0, 900, 0);
		anim.obj_Eagle_Left = new GameObject("Left");
		anim.obj_Eagle_Right = new GameObject("Right");
		anim.obj_ScalingObj = new GameObject("Bar");
		panel.SetActive(true);
		runner.StartCoroutine(anim.OnEntryAnimation(eGAMESTATE.Credits));
		Run("wait 0.8");
		Assert.Equal(eGAMESTATE.Credits, StaticVariables.mGameState);
		// At the end of entry the right-hand object sits at x 230.
		Assert.Equal(230f, anim.obj_Eagle_Right.transform.localPosition.x);
		runner.StartCoroutine(anim.OnExitAnimation());
		Run("wait 0.9");
		Assert.Equal(900f, anim.obj_MoveCenterObject.transform.localPosition.y);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void P4_CoinsSpin()
	{
		PlayLevel();
		float y = Find("Coin1").transform.localEulerAngles.y;
		Run("wait 2");
		// Over 2 seconds the y angle drops by 50, which means 25 degrees a second. It is compared
		// to two decimal places.
		Assert.Equal(y - 50f, Find("Coin1").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void P5_Analytics()
	{
		Run("wait 0.1");
		Assert.Contains("analytics: collection on", Output);
		Assert.Contains("analytics: property sign_up_method=Google", Output);
		Assert.Contains("analytics: event login", Output);
		Assert.Contains("analytics: custom Menu [reached, True]", Output);
		// The int overload logs player_status with the value, and the string overload logs
		// store_inapp with the product id.
		FirebaseAnalyticsHandler.TrackEvent(4, "win");
		FirebaseAnalyticsHandler.TrackEvent("coins_1", "bought");
		FirebaseAnalyticsHandler.AchievementUnlocked();
		Assert.Contains("analytics: event player_status win=4", Output);
		Assert.Contains("analytics: event store_inapp coins_1=bought", Output);
		Assert.Contains("analytics: event unlock_achievement", Output);
		PlayLevel();
		Assert.Contains("analytics: custom Level_1InGame", Output);
		// Adds an unlock_all product with a EUR currency code, so the purchase log can read its
		// currency.
		Purchaser.Instance.productsDict["unlock_all"] = new UnityEngine.Purchasing.Product();
		Purchaser.Instance.productsDict["unlock_all"].metadata.isoCurrencyCode = "EUR";
		Purchaser.paid = true;
		// Of the two checks, only the unlock_all purchase is logged, with price 0 and the added
		// currency. No coins_1 purchase line appears.
		Run("UIHandler.OnButtonClick Pause", "BtnAct_AdsRelated.Call_PuchaseCheck 2", "BtnAct_AdsRelated.Call_PuchaseCheck 3");
		Assert.Contains("analytics: purchase unlock_all 0 EUR", Output);
		Assert.DoesNotContain("analytics: purchase coins_1", Output);
	}

	[Fact]
	public void P6_MenuAd()
	{
		Run("wait 2");
		MenuAdHandler ad = MenuAdHandler.Instance;
		Assert.False(ad.gameObject.activeSelf);
		// Enabling with a 64 by 32 texture and false scales the ad to 0.7 and uses the texture as
		// its sprite.
		ad.Enable(new Texture2D(64, 32), false);
		Assert.True(ad.gameObject.activeSelf);
		Assert.Equal(Vector3.one * 0.7f, ad.transform.localScale);
		Assert.Equal(64, ad.menuAdBg.sprite.texture.width);
		StaticVariables.sSceneToBeLoaded = "Theme1";
		// Clicking the ad opens its store page and hides the ad. The scene held in
		// sSceneToBeLoaded loads only after a delay, so MenuScene is still loaded right after the
		// click.
		Run("MenuAdHandler.ClickOnAd");
		Assert.Contains("open URL market://details?id=menu.ad.game", Output);
		Assert.False(ad.gameObject.activeSelf);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Run("wait 0.6");
		Assert.Equal("Theme1", Application.loadedLevelName);
	}

	[Fact]
	public void P7_AdsButtonsReachTheirPlugIns()
	{
		// Together these two reward calls raise the total from 100 to 1100.
		Run("wait 2", "BtnAct_AdsRelated.Call_RewardVideo 0", "BtnAct_AdsRelated.Call_RewardVideo Coins");
		Assert.Equal(1100, StaticVariables.iTotalCoins);
		Run("BtnAct_AdsRelated.Call_Authenticate");
		Assert.Equal("Sign In", MenuHandler.Instance.txt_SignIn.text);
		// Each button action writes its own output line, and rating sets IsRated on the ads
		// manager.
		Run("BtnAct_AdsRelated.Call_RateGame", "BtnAct_AdsRelated.Call_MoreGames", "BtnAct_AdsRelated.Call_FBLike", "BtnAct_AdsRelated.Call_FbShare",
			"BtnAct_AdsRelated.Call_AchShow", "BtnAct_AdsRelated.Call_LbShow", "BtnAct_AdsRelated.Call_PromoCode", "BtnAct_AdsRelated.Call_PuchaseCheck 8");
		Assert.True(AdsManager.Instance.IsRated);
		foreach (string line in new[] { "open URL market://details?id=this.game", "open URL market://search", "open URL https://www.facebook.com/", "facebook: shared", "play games: achievements", "play games: leaderboard", "dialog: promo code", "purchase remove_ads: not paid" }) {
			Assert.Contains(line, Output);
		}
	}

	[Fact]
	public void P8_CoinLabelFollowsTheTotal()
	{
		Run("wait 2");
		StaticVariables.iTotalCoins = 4321;
		// The label shows the new total within 0.1 seconds of the total being set.
		Run("wait 0.1");
		Assert.Equal("4321", Find("Coins").GetComponent<Text>().text);
	}

	[Fact]
	public void P9_StoreLabels()
	{
		// A price stored under a product id replaces that product's label. Products with no stored
		// price show Buy.
		PlayerPrefs.SetString("coins_1", "0,99 EUR");
		Run("wait 2");
		Menu("Shop");
		Assert.Equal("0,99 EUR", Find("Price1").GetComponent<Text>().text);
		Assert.Equal("Buy", Find("Price2").GetComponent<Text>().text);
		Assert.Equal("12500", Find("Coins2").GetComponent<Text>().text);
		Assert.Equal("1000", Find("VideoCoins").GetComponent<Text>().text);
		Menu("Back");
		Menu("Store");
		Assert.Equal("Buy", Find("UnlockAllPrice").GetComponent<Text>().text);
	}
}
