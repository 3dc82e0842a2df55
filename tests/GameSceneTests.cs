/*
 * xUnit scenarios that play levels through the GameTest helpers and then check the game's shared
 * state. Each test enters a level with PlayLevel or the menu helpers, then passes Run a sequence
 * of scripted steps: button clicks, waits in seconds, triggers and breaks. It then asserts on
 * StaticVariables, on UI and car objects, and on lines written to Output. StaticVariables is
 * static and shared, so tests that need more levels open set iUnlockedLevels before playing, and
 * coin totals are checked against a starting balance of 100.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	[Fact]
	public void G1_LevelStart()
	{
		// Level 4 must be unlocked before ToCarSelection(4) can reach it; the two Next clicks and
		// ShareToUnlock then pick the car spawned as Car3(Clone).
		StaticVariables.iUnlockedLevels = 4;
		ToCarSelection(4);
		Run("CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick Next", "CarSelectionHandler.OnButtonClick ShareToUnlock");
		Run("MenuHandler.OnButtonClick Play", "wait 1.2");
		Assert.True(Find("Level4").activeSelf);
		Assert.Null(Find("Level1"));
		GameObject car = Find("Car3(Clone)");
		Assert.Equal(Find("Level4").transform.Find("StartPoint").position, car.transform.position);
		Assert.Same(car.GetComponentInChildren<CameraRotationScripts>().transform, Find<RCC_Camera>().playerCar);
		// Every CharacterJoint on the spawned car must carry the level's break limits, not just
		// the first one found.
		Assert.All(car.GetComponentsInChildren<CharacterJoint>(), j => Assert.Equal(26000f, j.breakForce));
		Assert.All(car.GetComponentsInChildren<CharacterJoint>(), j => Assert.Equal(11000f, j.breakTorque));
		Assert.Contains("sound: DesertMusic", Output);
		Assert.Equal(eGAMESTATE.Instruction, StaticVariables.mGameState);
		Run("UIHandler.OnButtonClick Ok");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal(1, PlayerPrefs.GetInt("Ins_CC"));
		// After Retry and Play again, the state goes straight to GamePlay with the instruction
		// panel hidden, since Ins_CC was stored as 1 by the first Ok.
		Run("UIHandler.OnButtonClick Pause", "UIHandler.OnButtonClick Retry", "wait 2", "MenuHandler.OnButtonClick Play", "wait 2");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.False(Find<UIHandler>().obj_Instruction.activeSelf);
	}

	[Fact]
	public void G2_CarTuning()
	{
		PlayLevel(1);
		RCC_AICarController ai = Car(true).GetComponent<RCC_AICarController>();
		Assert.Equal(16.5f, Car().GetComponent<RCC_CarControllerV3>().maxspeed);
		Assert.Equal(750f, Car().GetComponent<RCC_CarControllerV3>().engineTorque);
		Assert.Equal(20f, Car(true).GetComponent<RCC_CarControllerV3>().maxspeed);
		Assert.Equal(0f, ai.maximumSpeed);
		// The AI car's maximumSpeed starts at 0 and becomes 17 while gas and brake are held. After
		// both are released it falls back into 0.01..1 within five seconds.
		Run("gas on", "brake on", "wait 1");
		Assert.Equal(17f, ai.maximumSpeed);
		Assert.True(ai.inBrakeZone);
		Run("gas off", "brake off", "wait 5");
		Assert.InRange(ai.maximumSpeed, 0.01f, 1f);
		Assert.False(ai.inBrakeZone);

		// With level 3 unlocked, Retry, Back and the level menu lead into level 3. There the
		// player's top speed is 250, and the AI starts at 17, passes 20 after about five seconds
		// and settles at 75 by 120 seconds.
		StaticVariables.iUnlockedLevels = 3;
		Run("UIHandler.OnButtonClick Pause", "UIHandler.OnButtonClick Retry", "wait 2");
		Menu("Back");
		Run("press Lvl3/Unlocked");
		Menu("Lvls");
		Run("MenuHandler.OnButtonClick Play", "wait 1");
		ai = Car(true).GetComponent<RCC_AICarController>();
		Assert.Equal(250f, Car().GetComponent<RCC_CarControllerV3>().maxspeed);
		Assert.Equal(17f, ai.maximumSpeed);
		Run("wait 5.1");
		Assert.InRange(ai.maximumSpeed, 20f, 21f);
		Run("wait 120");
		Assert.Equal(75f, ai.maximumSpeed);
	}

	[Fact]
	public void G3_CoinAddsExtraRewards()
	{
		PlayLevel();
		Run("trigger Coin2");
		UIHandler ui = UIHandler.Instance;
		// InRange is inclusive, so the coin's bonus may be any value from 50 to 149, and the popup
		// text shows it with a leading "+".
		Assert.InRange(ui.iTotalExtraRewards, 50, 149);
		Assert.Equal("+" + ui.iTotalExtraRewards, ui._cointoAdd.text);
		Assert.True(ui._cointoAddParent.activeSelf);
		Assert.Null(Find("Coin2"));
		Run("wait 2.1");
		Assert.False(ui._cointoAddParent.activeSelf);
		// Once the popup hides after about two seconds, its scale must be back at one so the next
		// coin's animation starts from rest.
		Assert.Equal(Vector3.one, ui._cointoAddParent.transform.localScale);
	}

	[Fact]
	public void G4_CheckpointIsKeptForTheRevive()
	{
		PlayLevel();
		// Passing a checkpoint before the chain breaks leads to the revive prompt (RetriveLevel)
		// instead of the failure panel.
		Run("trigger CheckPoint", "break", "wait 3.1");
		Assert.Equal(eGAMESTATE.RetriveLevel, StaticVariables.mGameState);
		Assert.True(UIHandler.Instance.obj_RetriveLevel.activeSelf);
		Assert.False(UIHandler.Instance.obj_LF.activeSelf);
	}

	[Fact]
	public void G5_LevelComplete()
	{
		PlayLevel();
		Run("trigger Coin1", "wait 4", "trigger EndPoint");
		int extra = UIHandler.Instance.iTotalExtraRewards;
		Assert.Contains("sound: LevelComplete", Output);
		Run("wait 0.3");
		Assert.Equal(3, Engine.objects.Count(g => g.name == "Fireworks(Clone)"));
		Assert.False(Car().GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Equal(1f, Car(true).GetComponent<Rigidbody>().drag);
		Run("wait 2.8");
		Assert.Equal(0, Engine.objects.Count(g => g.name == "Fireworks(Clone)"));
		Assert.Equal(-8f, Find("CameraRig").transform.localPosition.z);
		int seconds = GameTimerHandler.Instance.iLevelTime;
		// The completion reward is 1000 minus 5 per second, plus 100, plus the coin bonus. For
		// example, 4 seconds and a 60 bonus give 1000 - 20 + 100 + 60 = 1140.
		int rewards = 1000 - 5 * seconds + 100 + extra;
		Run("wait 4");
		Assert.Equal(eGAMESTATE.LevelComplete, StaticVariables.mGameState);
		Assert.Equal(2, StaticVariables.iUnlockedLevels);
		Assert.Equal(100 + rewards, StaticVariables.iTotalCoins);
		Assert.Equal("" + rewards, Find("LCRewards").GetComponent<UnityEngine.UI.Text>().text);
		// The expected "0:0" + seconds form fits only a single-digit time; 4 seconds gives "0:04".
		Assert.Equal("0:0" + seconds, Find("LCTime").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Contains("play games: score " + rewards + " submitted", Output);
		Assert.Contains("analytics: custom Level_1_Complete", Output);
		Run("UIHandler.OnButtonClick Next", "wait 2");
		Assert.Equal(eGAMESTATE.LevelSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void G5_RewardsFloorAtZeroAndReplayUnlocksNothing()
	{
		StaticVariables.iUnlockedLevels = 5;
		PlayLevel(2);
		// After 205 seconds the timed term is deeply negative (500 - 5*205 = -525 with G7's base
		// for level 2). Only 200 coins are then expected on top of the 100, and the unlocked count
		// stays at 5 because level 2 was already passed.
		Run("wait 205", "trigger EndPoint", "wait 7");
		Assert.Equal(5, StaticVariables.iUnlockedLevels);
		Assert.Equal(100 + 200, StaticVariables.iTotalCoins);
		Run("UIHandler.OnButtonClick Retry", "wait 2");
		Assert.Equal(eGAMESTATE.CarSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void G6_DoubleRewards()
	{
		PlayLevel();
		Run("trigger EndPoint", "wait 7");
		int coins = StaticVariables.iTotalCoins;
		Run("UIHandler.OnButtonClick 2X", "wait 1.1");
		// The coins gained on completion are the total minus the 100 at start; 2X adds them once
		// more and shows the doubled amount.
		int rewards = coins - 100;
		Assert.Equal(coins + rewards, StaticVariables.iTotalCoins);
		Assert.False(Find<LevelCompleteAnimation>().btn_Rewards.activeSelf);
		Assert.Equal("" + 2 * rewards, Find("LCRewards").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void G7_ChainBreakWithoutCheckpoint()
	{
		StaticVariables.iUnlockedLevels = 2;
		PlayLevel(2);
		Run("wait 2", "break");
		Assert.True(Car().obj_FireEffects.activeSelf);
		Assert.Contains("sound: Blast", Output);
		Run("wait 2.9");
		Assert.False(UIHandler.Instance.obj_LF.activeSelf);
		Run("wait 4");
		int seconds = GameTimerHandler.Instance.iLevelTime;
		Assert.Equal(eGAMESTATE.LevelFailed, StaticVariables.mGameState);
		// A failed level 2 still pays 500 minus 5 per second plus 50. At 8 seconds the total
		// becomes 100 + 500 - 40 + 50 = 610.
		Assert.Equal(100 + 500 - 5 * seconds + 50, StaticVariables.iTotalCoins);
		Assert.Contains("sound: LevelFail", Output);
		Assert.Contains("analytics: custom Level_2_Fail", Output);
		Assert.DoesNotContain("Level_2_Complete", Output);
		Run("UIHandler.OnButtonClick Home", "wait 2");
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
	}

	[Fact]
	public void G8_ReviveAtTheCheckpoint()
	{
		PlayLevel();
		Run("trigger CheckPoint");
		// The AI waypoint is set by hand so the revive can be checked to keep it, instead of
		// resetting the AI's route.
		Car(true).GetComponent<RCC_AICarController>().currentWaypoint = 7;
		Run("break", "wait 3.1", "UIHandler.OnButtonClick Resume", "wait 0.5");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.Single(Object.FindObjectsOfType<JointBrokenScript>());
		// After Resume only one JointBrokenScript remains, and the player car is back at the
		// checkpoint position (3, 2.2, 150) with physics live again.
		Assert.Equal(new Vector3(3, 2.2f, 150), Find("Car1(Clone)").transform.position);
		Assert.Equal(7, Car(true).GetComponent<RCC_AICarController>().currentWaypoint);
		Assert.False(UIHandler.Instance.obj_RetriveLevel.activeSelf);
		Assert.False(Car().GetComponent<Rigidbody>().isKinematic);

		// A second break followed by Cancel gives up the revive and ends in LevelFailed.
		Run("break", "wait 3.1", "UIHandler.OnButtonClick Cancel", "wait 4");
		Assert.Equal(eGAMESTATE.LevelFailed, StaticVariables.mGameState);
	}

	[Fact]
	public void G9_Pause()
	{
		PlayLevel();
		Run("UIHandler.OnButtonClick Pause");
		Assert.Equal(eGAMESTATE.PauseMenu, StaticVariables.mGameState);
		// Pausing freezes both cars by making their rigidbodies kinematic; Resume must clear this
		// on the player car.
		Assert.True(Car().GetComponent<Rigidbody>().isKinematic);
		Assert.True(Car(true).GetComponent<Rigidbody>().isKinematic);
		// Free500 raises the 100 starting coins to 600, and MG opens a store search link.
		Run("UIHandler.OnButtonClick Sound", "UIHandler.OnButtonClick Free500", "UIHandler.OnButtonClick MG");
		Assert.Equal("Sound Off", UIHandler.Instance._SoundTxt.text);
		Assert.Equal(600, StaticVariables.iTotalCoins);
		Assert.Contains("open URL market://search", Output);
		Run("UIHandler.OnButtonClick Resume");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.False(Car().GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void G10_TimerCountsPlayOnly()
	{
		PlayLevel();
		int start = GameTimerHandler.Instance.iLevelTime;
		Run("wait 3");
		Assert.Equal(start + 3, GameTimerHandler.Instance.iLevelTime);
		// Five seconds spent paused add nothing to iLevelTime, so the timer advances only during
		// play.
		Run("UIHandler.OnButtonClick Pause", "wait 5", "UIHandler.OnButtonClick Resume");
		Assert.Equal(start + 3, GameTimerHandler.Instance.iLevelTime);
	}

	[Fact]
	public void G11_UnlockAllOnTheResultPanels()
	{
		PlayLevel();
		// Without a purchase, UnlockAll leaves one level open and shows unlockall[1]. Once
		// Purchaser.paid is true, it opens all 15 levels and ten cars and hides every button in
		// unlockall.
		Run("break", "wait 7", "UIHandler.OnButtonClick UnlockAll");
		Assert.Equal(1, StaticVariables.iUnlockedLevels);
		Assert.True(UIHandler.Instance.unlockall[1].activeSelf);
		Purchaser.paid = true;
		Run("UIHandler.OnButtonClick UnlockAll");
		Assert.Equal(15, StaticVariables.iUnlockedLevels);
		Assert.Equal("1111111111", StaticVariables.strUnlockedCars);
		Assert.Contains("toast: Congratulations! All Cars and Levels are unlocked Successfully!", Output);
		Assert.All(UIHandler.Instance.unlockall, b => Assert.False(b.activeSelf));
	}
}
