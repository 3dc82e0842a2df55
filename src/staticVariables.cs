/*
 * Shared enums and game-wide values. eGAMESTATE is the phase that handlers check before acting on
 * input, and eBUTTON_CALL_STATE tags external requests and is echoed back to callbacks.
 * StaticVariables mixes plain static fields, which reset on each launch, with properties that read
 * or write PlayerPrefs on every access and so persist across sessions.
 */
using UnityEngine;
using System.Collections.Generic;
public enum eGAMESTATE
{
    GamePlay,
    EntryAnimation,
    GoalStateAnimation,
    GoalAchieved,
    PauseMenu,
    HeartAnimation,
    DisplayContinue,
    InterstitialAds,
    ListObs,
    LevelComplete,
    LevelCompleteAnim,
    LevelFailed,
    LevelFailedAnim,
    LevelSelection,
    Menu,
    CarSelection,
    PauseAnimation,
    None,
    Instruction,
    RetriveLevel,
    Settings,
    Store,
    Shop,
    Credits,
    FreeCash,
}
/// <summary>
/// Callbacks compare the echoed value against the one they requested, so reordering or renaming
/// entries affects every handler that matches on them.
/// </summary>
public enum eBUTTON_CALL_STATE
{
    None,
    HideGPlus,
    ShowGPlus,
    PromoCode,
    ResumeVideoAds,
    RewardVideoAds,
    CoinVideoAds,
    CharacterUnlockVideoAds,
    CoinPack1,
    CoinPack2,
    CoinPack3,
    CoinPack4,
    CoinPack5,
    CoinPack6,
    CoinPack7,
    CoinPack8,
    CoinPack9,
    CoinPack10,
    Discount,
    RemoveAds,
    UnlockAllCharacter,
    UnlockAllLevels,
    UnlockAllLevels_Character,
    UnlockAssaultUpgrades,
    UnlockSniperUpgrades,
    ResumeInApp,
    DownloadGame_FreeCash,
    MoreGames,
    FBShare,
    FBLike,
    FreeCash_FB,
    FreeCash_Insta,
    FreeCash_twitter,
    FreeCash_Youtube,
    Rate,
    SignIn,
    ShowAchievement,
    ShowLeaderboard,
    SubmitScore,
    SubmitAchievement,
}
/// <summary>
/// Tells the ad layer which moment an ad request comes from.
/// </summary>
public enum eADS_STATE
{
    GamePlay,
    LevelComplete,
    LevelFailed,
    Menu,
}
/// <summary>
/// Indexes SoundsHandler._BGSounds, so the clips follow this order.
/// </summary>
public enum eBGSoundSource
{
    Menu,
    Theme1,
    Theme2,
    NOSound,
}
public enum eEffectSoundSource
{
    Button,
    LevelFail,
    LevelComplete,
    DroneBlast,
}
public static class StaticVariables  {

    public static string sSceneToBeLoaded = "ControlTest";
    public static eGAMESTATE mGameState = eGAMESTATE.GamePlay;

    public static int iSelectedLevel = 1;
    /// <summary>
    /// Used as the cap for unlocking levels; the snow and desert lists below together contain each
    /// level from 1 to 15 exactly once.
    /// </summary>
    public static int iTotalLevels = 15;

    /// <summary>
    /// These PlayerPrefs keys identify saved data; changing one leaves existing progress stored
    /// under the old key.
    /// </summary>
    private static string strCarsUnlocked = "CC_CarsUnlocked";
    /// <summary>
    /// Defaults to 1, so the first level is always open; because each access goes to PlayerPrefs,
    /// "iUnlockedLevels++" both reads and writes the saved value.
    /// </summary>
    public static int iUnlockedLevels { 
        get 
        { 
            return PlayerPrefs.GetInt(strUnlockedLevels, 1); 
        } 
        set 
        { 
            PlayerPrefs.SetInt(strUnlockedLevels, value); 
        } 
    }
    private static string str_SoundStatus = "CC_Sound";
    private static string strUnlockedLevels = "CC_UnlockedLevels";
    private static string strSelectedCar = "CC_SelectedCar";
    private static string strCoinCount = "CC_CoinCount";
    public static int iSelectedCar {
        get {

            
            // 1-based car number, which callers turn into an array index by subtracting 1.
            return PlayerPrefs.GetInt(strSelectedCar, 1);
        }

        set {
            PlayerPrefs.SetInt(strSelectedCar, value);
        }
    }
    
    public static int iTotalCoins {
        get {
            // A player with no saved balance starts with 100 coins.
            return PlayerPrefs.GetInt(strCoinCount, 100);
        }
        set {
            PlayerPrefs.SetInt(strCoinCount, value);
        }
    }
    
    public static string strUnlockedCars {
        get {
            // One character per car, '1' meaning unlocked; the default unlocks only the first of
            // ten cars.
            return PlayerPrefs.GetString(strCarsUnlocked, "1000000000");
        }

        set {
            PlayerPrefs.SetString(strCarsUnlocked, value);
        }
    }
    
    /// <summary>
    /// Stored as an int, with a default of 1 when nothing is saved.
    /// </summary>
    public static int iSoundStatus {
        get {
            return PlayerPrefs.GetInt(str_SoundStatus, 1);
        }
        
        set {
            PlayerPrefs.SetInt(str_SoundStatus, value);
        }
    }
    
    
    public static bool b_isShowLevelSelection = false;
    
    public static bool b_isShowCharacterSelection = false;
    
    public static bool b_isShowTutorial = false;

    public static int iCoin_Free = 500;
    public static int iCoin_ShopVideo = 1000;
    public static int iCoin_Shop1 = 5000;
    public static int iCoin_Shop2 = 12500;
    public static int iCoin_Shop3 = 35000;
    public static int iCoin_Shop4 = 65000;
    public static int iCoin_Shop5 = 110500;

    /// <summary>
    /// Plain statics, so they reset on every launch.
    /// </summary>
    public static bool b_IsMove = false;
    public static bool b_IsBreak = false;


    public static List<int> SnowLevelsArray = new List<int> { 2,3,6,8,9,12,14 };
    public static List<int> DesertLevelsArray = new List<int> { 1,4,5,7,10,11,13,15 };
}
