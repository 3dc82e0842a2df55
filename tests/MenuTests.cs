/*
 * Facts that drive the menu scene the way a player would, through clicks, presses and waits. They
 * check the shared game state, UI fields on the menu handlers and the console lines that platform
 * calls write. Each test starts from a fresh install through GameTest, with 100 coins, level 1 and
 * car 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void M1_MenuOpens()
	{
		Run("wait 2");
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
		Assert.Contains("sound: MenuMusic", Output);
		Assert.Equal("Sound On", MenuHandler.Instance._SoundTxt.text);
		// A fresh install starts with 100 coins.
		Assert.Equal("100", Find("Coins").GetComponent<Text>().text);
		Assert.Equal("Sign Out", MenuHandler.Instance.txt_SignIn.text);
		Assert.True(MenuHandler.Instance.btn_Rate.activeSelf);

		// These prefs are written before the scene reloads so the menu picks them up as it starts.
		// FB_CC hides the like button, IsRated hides Rate, and CC_Sound 0 sets the label to Sound
		// Off.
		PlayerPrefs.SetInt("FB_CC", 1);
		PlayerPrefs.SetInt("IsRated", 1);
		PlayerPrefs.SetInt("CC_Sound", 0);
		UnityEngine.SceneManagement.SceneManager.LoadScene("MenuScene");
		Run("wait 2");
		Assert.False(MenuHandler.Instance.btn_Rate.activeSelf);
		Assert.False(MenuHandler.Instance.obj_BtnFB.activeSelf);
		Assert.True(MenuHandler.Instance.obj_BtnTweet.activeSelf);
		Assert.Equal("Sound Off", MenuHandler.Instance._SoundTxt.text);
	}

	[Fact]
	public void M2_PagesFollowTheirButtonsAndIgnoreTapsWhileAnimating()
	{
		Run("wait 2");
		MenuHandler menu = MenuHandler.Instance;
		// Store is clicked straight after Settings with no wait. Only Settings takes effect,
		// because a tap made while a page change is running is ignored.
		Run("MenuHandler.OnButtonClick Settings", "MenuHandler.OnButtonClick Store", "wait 1.5");
		Assert.Equal(eGAMESTATE.Settings, StaticVariables.mGameState);
		Assert.False(menu.obj_Store.activeSelf);
		Assert.False(menu.obj_Menu.activeSelf);
		Menu("Credits");
		Assert.Equal(eGAMESTATE.Credits, StaticVariables.mGameState);
		// Back leads one level up each time: Credits goes back to Settings, then Settings goes
		// back to Menu.
		Menu("Back");
		Assert.Equal(eGAMESTATE.Settings, StaticVariables.mGameState);
		Menu("Back");
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
		Menu("Store");
		// Opening Shop from Store hides the StorePlus panel. Back shows it again and returns the
		// state to Store.
		Menu("Shop");
		Assert.True(menu.obj_Shop.activeSelf);
		Assert.False(menu.obj_StorePlus.activeSelf);
		Menu("Back");
		Assert.Equal(eGAMESTATE.Store, StaticVariables.mGameState);
		Assert.True(menu.obj_StorePlus.activeSelf);
		Menu("Back");
		Menu("Play");
		Assert.Equal(eGAMESTATE.LevelSelection, StaticVariables.mGameState);
		Menu("Back");
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
		Assert.False(menu.obj_LS.activeSelf);
	}

	[Fact]
	public void M3_SoundToggles()
	{
		Run("wait 2");
		Menu("Settings");
		Run("MenuHandler.OnButtonClick Sound");
		Assert.Equal(0, StaticVariables.iSoundStatus);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sound Off", MenuHandler.Instance._SoundTxt.text);
		Run("MenuHandler.OnButtonClick Sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Sound On", MenuHandler.Instance._SoundTxt.text);
	}

	[Fact]
	public void M4_LevelSelection()
	{
		// Set before the menu opens, so levels 1 to 7 show their Unlocked child. Level 8 is drawn
		// at alpha 0.25 and still shows its number.
		StaticVariables.iUnlockedLevels = 7;
		Run("wait 2");
		Menu("Play");
		Assert.True(Find("Lvl7").transform.Find("Unlocked").gameObject.activeSelf);
		Assert.False(Find("Lvl8").transform.Find("Unlocked").gameObject.activeSelf);
		Assert.Equal(0.25f, Find("Lvl8").GetComponent<Image>().color.a);
		Assert.Equal("8", Find("Lvl8No").GetComponent<Text>().text);
		Assert.Equal(170f, MenuHandler.Instance.obj_LevelContent.localPosition.y);
		Run("press Lvl6/Unlocked");
		Assert.Equal(6, StaticVariables.iSelectedLevel);
		// Level 8's Unlocked child is inactive, so pressing it throws and the selected level stays
		// 6.
		Assert.ThrowsAny<System.Exception>(() => Run("press Lvl8/Unlocked"));
		Assert.Equal(6, StaticVariables.iSelectedLevel);
		Menu("Lvls");
		Assert.Equal(eGAMESTATE.CarSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void M5_CarsStayWithinOneToTen()
	{
		ToCarSelection();
		CarSelectionHandler cars = Find<CarSelectionHandler>();
		// Car 1 has no Prev button, and clicking Prev anyway keeps the selection at 1.
		Assert.False(cars.obj_Prev.activeSelf);
		Run("CarSelectionHandler.OnButtonClick Prev");
		Assert.Equal(1, StaticVariables.iSelectedCar);
		Assert.True(cars.obj_Unlocked.activeSelf);
		// Car 2 is locked and offers two ways to unlock it: 1000 coins or two videos.
		Run("CarSelectionHandler.OnButtonClick Next");
		Assert.Equal("Buggy", cars._CarName.text);
		Assert.Equal(cars._carDetails[1]._fSpeedBar, cars._SpeedBar.fillAmount);
		Assert.True(cars.obj_Locked.activeSelf);
		Assert.Equal("1000", cars.txt_BuyCost.text);
		Assert.Equal("Watch 2 Videos", cars.txt_VideoCost.text);
		// Car 3 offers sharing in place of buying.
		Run("CarSelectionHandler.OnButtonClick Next");
		Assert.True(cars.obj_BuyShare.activeSelf);
		Assert.False(cars.obj_BuyCars.activeSelf);
		// Nine more Next clicks from car 3 would reach 12, but the selection stops at 10 and the
		// Next button is hidden.
		for (int i = 0; i < 9; i++) {
			Run("CarSelectionHandler.OnButtonClick Next");
		}
		Assert.Equal(10, StaticVariables.iSelectedCar);
		Assert.False(cars.obj_Next.activeSelf);
		Assert.True(cars._Cars[9].activeSelf);
	}

	[Fact]
	public void M6_BuyCarWithCoins()
	{
		ToCarSelection();
		// With 100 coins the 1000 coin car cannot be bought. Coins and the unlock string stay the
		// same, and the Shop opens instead.
		Run("CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick Buy", "wait 1.5");
		Assert.Equal(100, StaticVariables.iTotalCoins);
		Assert.Equal("1000000000", StaticVariables.strUnlockedCars);
		Assert.Equal(eGAMESTATE.Shop, StaticVariables.mGameState);
		Menu("Back");
		// 1500 minus 1000 leaves 500. The string keeps one character per car, so car 2 sets the
		// second character to 1.
		StaticVariables.iTotalCoins = 1500;
		Run("CarSelectionHandler.OnButtonClick Buy");
		Assert.Equal(500, StaticVariables.iTotalCoins);
		Assert.Equal("1100000000", StaticVariables.strUnlockedCars);
		Assert.Contains("toast: Congratulations! New Car have Unlocked..!", Output);
		Assert.Contains("play games: achievement 1 unlocked", Output);
	}

	[Fact]
	public void M7_UnlockCarByVideos()
	{
		ToCarSelection();
		// Each video lowers the count from 2 to 1. The second video unlocks car 2 and spends no
		// coins.
		Run("CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick VideoUnlock");
		CarSelectionHandler cars = Find<CarSelectionHandler>();
		Assert.Equal("Watch 1 Videos", cars.txt_VideoCost.text);
		Assert.Equal('0', StaticVariables.strUnlockedCars[1]);
		Run("CarSelectionHandler.OnButtonClick VideoUnlock");
		Assert.Equal('1', StaticVariables.strUnlockedCars[1]);
		Assert.True(cars.obj_Unlocked.activeSelf);
		Assert.Equal(100, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void M8_ShareUnlocksCar3()
	{
		ToCarSelection();
		// Sharing on car 3 sets the third character of the unlock string.
		Run("CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick ShareToUnlock");
		Assert.Equal("1010000000", StaticVariables.strUnlockedCars);
		Assert.True(Find<CarSelectionHandler>().obj_Unlocked.activeSelf);
	}

	[Fact]
	public void M9_PlayLoadsTheLevelsTheme()
	{
		StaticVariables.iUnlockedLevels = 2;
		ToCarSelection(2);
		// Play goes through LoadingScene first. After 0.2 seconds the theme for the selected level
		// is loaded: Theme2 for level 2 here, and Theme1 for level 1 below.
		Run("MenuHandler.OnButtonClick Play");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Theme2", Application.loadedLevelName);
		Assert.True(Find("Level2").activeSelf);
		Run("UIHandler.OnButtonClick Pause", "UIHandler.OnButtonClick Home", "wait 2");
		Assert.Equal("MenuScene", Application.loadedLevelName);
		StaticVariables.iSelectedLevel = 1;
		Menu("Play");
		Menu("Lvls");
		Run("MenuHandler.OnButtonClick Play", "wait 0.2");
		Assert.Equal("Theme1", Application.loadedLevelName);
	}

	[Fact]
	public void M10_ShopCoinPacks()
	{
		Run("wait 2");
		Menu("Shop");
		// With paid false, Buy1 adds nothing and logs that the purchase was not paid.
		Run("MenuHandler.OnButtonClick Buy1");
		Assert.Equal(100, StaticVariables.iTotalCoins);
		Assert.Contains("coins_1: not paid", Output);
		// A reward video adds 1000 coins, so 100 becomes 1100.
		Run("MenuHandler.OnButtonClick WatchVideo");
		Assert.Equal(1100, StaticVariables.iTotalCoins);
		Purchaser.paid = true;
		// Pack 5 adds 110500, so the total is 1100 plus 110500, which is 111600.
		Run("MenuHandler.OnButtonClick Buy5");
		Assert.Equal(1100 + 110500, StaticVariables.iTotalCoins);
		Assert.Contains("purchase coins_5: paid", Output);
		Assert.Contains("toast: Congratulations! 110500 Coins added Successfully!", Output);
	}

	[Fact]
	public void M11_StoreUnlocksAndHidesItsButtons()
	{
		Run("wait 2");
		Menu("Store");
		MenuHandler menu = MenuHandler.Instance;
		// With paid false, UnlockAll leaves levels and cars unchanged.
		Run("MenuHandler.OnButtonClick UnlockAll");
		Assert.Equal(1, StaticVariables.iUnlockedLevels);
		Assert.Equal("1000000000", StaticVariables.strUnlockedCars);
		Purchaser.paid = true;
		// UnlockLevels hides only its own button. UpgradeAll unlocks all ten cars and hides both
		// its button and UnlockAll.
		Run("MenuHandler.OnButtonClick UnlockLevels");
		Assert.Equal(15, StaticVariables.iUnlockedLevels);
		Assert.False(menu.btn_UnlockLevel_Store.activeSelf);
		Assert.True(menu.btn_UnlockAll.activeSelf);
		Run("MenuHandler.OnButtonClick UpgradeAll");
		Assert.Equal("1111111111", StaticVariables.strUnlockedCars);
		Assert.False(menu.btn_UpgradeAll_Store.activeSelf);
		Assert.False(menu.btn_UnlockAll.activeSelf);
	}

	[Fact]
	public void M12_FreeCash()
	{
		ToCarSelection();
		Menu("FreeCash");
		// Pressing the like button stores FB_CC and hides the button, the same pref that hides it
		// on startup.
		Run("MenuHandler.OnButtonClick FB");
		Assert.Contains("open URL https://facebook.example/page", Output);
		Assert.True(PlayerPrefs.HasKey("FB_CC"));
		Assert.False(MenuHandler.Instance.obj_BtnFB.activeSelf);
		Run("MenuHandler.OnButtonClick Video");
		Assert.Equal(1100, StaticVariables.iTotalCoins);
		Menu("Close");
		// Close returns to CarSelection, the page the popup was opened from.
		Assert.Equal(eGAMESTATE.CarSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void M13_DiscountOfferedEveryThirdVisitUntilBought()
	{
		Run("wait 2");
		Menu("Play");
		MenuHandler menu = MenuHandler.Instance;
		// Records whether the discount showed on each of four visits. It shows on visits 1 and 4,
		// so it comes back every third visit after the first.
		bool[] shown = new bool[4];
		for (int visit = 0; visit < 4; visit++) {
			Menu("Lvls");
			shown[visit] = menu.obj_Discount.activeSelf;
			Run("MenuHandler.OnButtonClick HideDiscount", "wait 0.6");
			Assert.False(menu.obj_Discount.activeSelf);
			Menu("Back");
		}
		Assert.Equal(new[] { true, false, false, true }, shown);
		Purchaser.paid = true;
		// Buying the discount unlocks all 15 levels and all cars, and the offer is not shown on
		// any of the next three visits.
		Run("MenuHandler.OnButtonClick Discount");
		Assert.Equal(15, StaticVariables.iUnlockedLevels);
		Assert.Equal("1111111111", StaticVariables.strUnlockedCars);
		for (int visit = 0; visit < 3; visit++) {
			Menu("Lvls");
			Assert.False(menu.obj_Discount.activeSelf);
			Menu("Back");
		}
	}

	[Fact]
	public void M14_Free500()
	{
		Run("wait 2");
		Menu("Settings");
		// Free500 adds 500, so 100 becomes 600.
		Run("MenuHandler.OnButtonClick Free500");
		Assert.Equal(600, StaticVariables.iTotalCoins);
		Assert.Contains("toast: Congratulations you got 500 Coins..", Output);
	}

	[Fact]
	public void M15_PlayGames()
	{
		// A fresh install starts signed in, so the label reads Sign Out. Each click flips it.
		Run("wait 2", "MenuHandler.OnButtonClick SignIn");
		Assert.Equal("Sign In", MenuHandler.Instance.txt_SignIn.text);
		Run("MenuHandler.OnButtonClick SignIn");
		Assert.Equal("Sign Out", MenuHandler.Instance.txt_SignIn.text);
		Run("MenuHandler.OnButtonClick LB", "MenuHandler.OnButtonClick Ach");
		Assert.Contains("play games: leaderboard score 0", Output);
		Assert.Contains("play games: achievements", Output);
		// With 3 levels unlocked, the check unlocks achievement 0 but not achievement 2.
		StaticVariables.iUnlockedLevels = 3;
		AchievementHandler.Instance.CheckForAchievements();
		Assert.Contains("play games: achievement 0 unlocked", Output);
		Assert.DoesNotContain("achievement 2 unlocked", Output);
	}

	[Fact]
	public void M16_RateMoreGamesPromoRemoveAds()
	{
		// Rate opens the store page and hides the Rate button.
		Run("wait 2", "MenuHandler.OnButtonClick Rate", "wait 2");
		Assert.Contains("open URL market://details?id=this.game", Output);
		Assert.False(MenuHandler.Instance.btn_Rate.activeSelf);
		Run("MenuHandler.OnButtonClick MG");
		Assert.Contains("open URL market://search", Output);
		// With paid false, RemoveAds shows the adsfree panel. Once paid, it stores "success" under
		// NoAdsRequired and hides that panel.
		Run("MenuHandler.OnButtonClick RemoveAds");
		Assert.True(MenuHandler.Instance.adsfree.activeSelf);
		Purchaser.paid = true;
		Run("MenuHandler.OnButtonClick RemoveAds");
		Assert.Equal("success", PlayerPrefs.GetString("NoAdsRequired"));
		Assert.False(MenuHandler.Instance.adsfree.activeSelf);
		Menu("Settings");
		Run("MenuHandler.OnButtonClick Promo");
		Assert.Contains("dialog: promo code", Output);
	}
}
