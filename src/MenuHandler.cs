/*
 * Runs the main-menu scene of a Unity game. Start picks the opening page, and every UI button then
 * goes through OnButtonClick, which branches on the shared StaticVariables.mGameState to switch
 * panels, request purchases, videos and sign-in through ExternalInterfaceHandler, or load a level.
 * A page change runs as a pair of coroutines: a Close coroutine plays the old panel's exit
 * animation, while a Show coroutine waits a short delay, activates the next panel and starts its
 * entry animation with that page's state. Each change first sets mGameState to None, so the
 * state-specific branches ignore presses made during the transition. Purchase and video results
 * come back through InAppPurchaseCallback and OnVideoSuccess, which update coins or unlocks in
 * StaticVariables and then hide offers that no longer apply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour
{
    /// <summary>
    /// Static handle to the menu. Awake always assigns it, while OnEnable fills it only when it is
    /// empty.
    /// </summary>
    public static MenuHandler Instance;
    /// <summary>
    /// Root panels for the pages and popups. Each panel that a Show coroutine opens must carry a
    /// MenuPageAnimation component, because the GetComponent result is used without a check.
    /// </summary>
    public GameObject obj_Menu;
    public GameObject obj_LS;
    public GameObject obj_CS;
    public GameObject obj_Settings;
    public GameObject obj_Store;
    public GameObject obj_Shop;
    public GameObject obj_Credits;
    public GameObject obj_DailyBous;
    public GameObject obj_FirstTimeBonus;
    public GameObject obj_FreeCash;
    public GameObject obj_Discount;
    public GameObject obj_StorePlus;

    /// <summary>
    /// CheckForButtonVisibility only ever deactivates these unlock and upgrade offers, once the
    /// matching content is fully unlocked. Nothing in this class turns them back on.
    /// </summary>
    public GameObject btn_UnlockLevel_LS;
    public GameObject btn_UnlockLevel_Store;
    public GameObject btn_UpgradeAll_CS;
    public GameObject btn_UpgradeAll_Store;
    public GameObject btn_UnlockAll;
    public GameObject btn_WatchVideo;
    public GameObject btn_Rate;

    /// <summary>
    /// Content transform of the level list. SetLevelContentPos moves it vertically to reach the row
    /// holding the highest unlocked level.
    /// </summary>
    public Transform obj_LevelContent;

    /// <summary>
    /// Price labels on the discount popup. ShowDiscount fills them from strings stored in
    /// PlayerPrefs.
    /// </summary>
    public Text previousamount;
    public Text newamount;

    /// <summary>
    /// Further offer objects that CheckForButtonVisibility hides. adsfree is also hidden once
    /// PlayerPrefs records the no-ads purchase.
    /// </summary>
    public GameObject menuunlockall;
    public GameObject adsfree; 

    /// <summary>
    /// Label that CheckForAuthenticationSuccess, SignInResponse and SignOutCall switch between the
    /// sign-in and sign-out wording.
    /// </summary>
    public Text txt_SignIn;

    /// <summary>
    /// Sound label, rewritten by SetSoundState from StaticVariables.iSoundStatus.
    /// </summary>
    public Text _SoundTxt;

    /// <summary>
    /// Social reward buttons. CheckSocialBtnVisibility hides each one for good once its PlayerPrefs
    /// key exists.
    /// </summary>
    [Header("SOCIAL")]

    public GameObject obj_BtnFB;
    public GameObject obj_BtnTweet;
    public GameObject obj_BtnInsta;
    public GameObject obj_BtnYoutube;

    /// <summary>
    /// Page the Shop was opened from. Every Shop branch writes it just before the jump, and the
    /// Shop's Back button reads it to decide which page to reopen.
    /// </summary>
    private eGAMESTATE mPrevState;    

    private void Awake()
    {
        // Applies the saved sound status to the global listener volume before any menu sound
        // plays. A status of 1 gives full volume.
        AudioListener.volume = StaticVariables.iSoundStatus;
        SetSoundState();
        if (SoundsHandler.Instance)
        {
            // The null check lets the menu run when no SoundsHandler exists. When one does,
            // background music switches to the menu source.
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);
        }
        // Assigned unconditionally, so the most recently awakened MenuHandler replaces any earlier
        // one.
        Instance = this;
    }
    private void OnEnable()
    {
        // Awake has already set Instance before the first OnEnable. This branch only restores it
        // when the object is enabled again after OnDisable cleared it.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    /// <summary>
    /// Clears Instance while this object is disabled; OnEnable fills it in again.
    /// </summary>
    private void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Static, so all instances share it and Awake never resets it. ShowCharacterSelection cycles
    /// it through 1, 2, 3 and back to 1, and considers the discount popup only when it is 1. The
    /// offer can therefore appear on every third visit to car selection.
    /// </summary>
    public static int reachedupgrade = 1;
    /// <summary>
    /// Opens the discount popup. It fills both price labels from PlayerPrefs strings keyed by the
    /// product ids at indices 2 and 9 of AdsManager.Instance.productIds, falling back to "Buy" when
    /// nothing is stored. It hides the car camera while the popup is up.
    /// </summary>
    void ShowDiscount()
    {
        obj_Discount.SetActive(true);
        previousamount.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id,"Buy");
        newamount.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id, "Buy");

        FindObjectOfType<CarSelectionHandler>().CarCameraVisibility(false);
    }
    /// <summary>
    /// Reverses ShowDiscount: the car camera comes back before the popup is deactivated.
    /// OnButtonClick reaches this only through a 0.5 second Invoke.
    /// </summary>
    void HideDiscount()
    {
        FindObjectOfType<CarSelectionHandler>().CarCameraVisibility(true);
        obj_Discount.SetActive(false);
    }

    #region :::::::: MENU REALTED ::::::::
    // Use this for initialization
    void Start()
    {
        // Stops the device screen from dimming or sleeping while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Flags in StaticVariables choose the opening page. Level selection wins if both flags are
        // set. Both flags are cleared below, so a later load opens the main menu unless a flag is
        // set again.
        if (StaticVariables.b_isShowLevelSelection)
        {
            StartCoroutine(ShowLevelSelectionPage(0));
            // Non-menu pages hide the GPlus element, the same way CloseMenuPage does when leaving
            // the menu.
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        }
        else if (StaticVariables.b_isShowCharacterSelection)
        {
            StartCoroutine(ShowCharacterSelection(0));
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        }
        else
        {
            StartCoroutine(ShowMenuPage());
        }
        // ShowMenuPage never calls CheckForButtonVisibility itself, so this call is what hides
        // fulfilled offers when the scene opens on the main menu.
        CheckForButtonVisibility();
        StaticVariables.b_isShowCharacterSelection = false;
        StaticVariables.b_isShowLevelSelection = false;

        CheckSocialBtnVisibility();
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);
        // The sign-in label is set half a second after Start rather than immediately. It reflects
        // PlayGameServicesHandler.Instance.IsSignedIn as read at that moment.
        Invoke("CheckForAuthenticationSuccess", 0.5f);

        CheckNoAdsButton();
    }
    public void CheckForAuthenticationSuccess()
    {
        if (!PlayGameServicesHandler.Instance.IsSignedIn)
        {
            txt_SignIn.text = "Sign In";
        }
        else
        {
            txt_SignIn.text = "Sign Out";
        }
    }
    void CheckNoAdsButton()
    {
    }


    /// <summary>
    /// This method and SignOutCall set the label directly without reading IsSignedIn, so the label
    /// follows whatever result the caller reports.
    /// </summary>
    public void SignInResponse()
    {
        txt_SignIn.text = "Sign Out";
    }
    public void SignOutCall()
    {
        txt_SignIn.text = "Sign In";
    }
    /// <summary>
    /// Enable/Disable Watch_Video_Button
    /// </summary>
    /// <param name="isVisible"></param>
    void SetVisibilityOfButton(bool isVisible)
    {
        btn_WatchVideo.SetActive(isVisible);
    }

    /// <summary>
    /// Set LevelScrollView Position
    /// </summary>
    void SetLevelContentPos()
    {
        // Five levels per row. With iUnlockedLevels = 12, (12 - 1) / 5f = 2.2 floors to row 2, so
        // y = 2 * 170 = 340. Levels 1 to 5 give y = 0, and a value of 0 gives row -1 and y = -170.
        // x and z are kept as they were.
        float iRowNum =( Mathf.FloorToInt((StaticVariables.iUnlockedLevels - 1) / 5f));
        float newposy = iRowNum * 170;
        obj_LevelContent.transform.localPosition = new Vector3(obj_LevelContent.transform.localPosition.x, newposy, obj_LevelContent.transform.localPosition.z);
    }
    /// <summary>
    /// Entry point for UI buttons, keyed by the string each button passes. The two discount checks
    /// and the button sound run in every state. Everything else depends on mGameState, and the
    /// switch has no branch for None, so a press during a transition only plays the sound. A name
    /// that the current state does not list is ignored.
    /// </summary>
    public void OnButtonClick(string _btnName)
    {
        if (_btnName == "HideDiscount")
        {
            // The popup closes and the car camera returns only after a 0.5 second delay.
            Invoke("HideDiscount",0.5f);
        }

        if (_btnName == "Discount")
        {
            // The purchase result arrives at InAppPurchaseCallback. It unlocks all cars and levels
            // and stores the "Discount" PlayerPrefs flag that keeps the popup from opening again.
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Discount,InAppPurchaseCallback);
        }
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
        // Each navigation branch below starts a Close coroutine and a Show coroutine together. The
        // Show coroutine waits 0.1 seconds, so the old panel's exit animation begins first.
        switch (StaticVariables.mGameState)
        {
            case eGAMESTATE.Menu:

                if (_btnName == "RemoveAds")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RemoveAds, InAppPurchaseCallback);
                }
                if (_btnName == "UnlockAll")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppPurchaseCallback);
                }

                if (_btnName == "Settings")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseMenuPage());
                    StartCoroutine(ShowSettingsPage(0.1f));
                }
                else if (_btnName == "Store")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseMenuPage());
                    StartCoroutine(ShowStorePage(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    // Every "Shop" branch records its own page in mPrevState so the Shop's Back
                    // button can reopen it.
                    mPrevState = eGAMESTATE.Menu;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseMenuPage());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "Play")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseMenuPage());
                    StartCoroutine(ShowLevelSelectionPage(0.1f));
                }
                else if (_btnName == "Free500")
                {
                    // The normal coin video is requested with no callback here, so this class
                    // handles no result for it. Only OnShowVideo(2) routes a result to
                    // OnVideoSuccess.
                    OnShowVideo(1);
                }
                else if (_btnName == "SignIn")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn);
                }
                else if (_btnName == "LB")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard);
                }
                else if (_btnName == "Ach")
                {
                    ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                else if (_btnName == "Rate")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate);
                    // Re-runs CheckSocialBtnVisibility 2 seconds later, which hides the Rate
                    // button if AdsManager.Instance.IsRated has become true by then.
                    Invoke("CheckSocialBtnVisibility", 2);
                }
                break;

            case eGAMESTATE.LevelSelection:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseLevelSelectionPage());
                    StartCoroutine(ShowMenuPage(0.1f));
                }
                else if (_btnName == "Lvls")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseLevelSelectionPage());
                    // "Lvls" moves forward to car selection (obj_CS), not back to the menu.
                    StartCoroutine(ShowCharacterSelection(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    mPrevState = eGAMESTATE.LevelSelection;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseLevelSelectionPage());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "UnlockLevels")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppPurchaseCallback);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;
            case eGAMESTATE.Settings:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseSettingsPage());
                    StartCoroutine(ShowMenuPage(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    mPrevState = eGAMESTATE.Settings;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseSettingsPage());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "Credits")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseSettingsPage());
                    StartCoroutine(ShowCreditsPage(0.1f));
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "Promo")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                else if (_btnName == "Sound")
                {
                    if (SoundsHandler.Instance)
                    {
                        // The label is refreshed even when no SoundsHandler exists. SetSoundState
                        // reads StaticVariables.iSoundStatus as it stands after the toggle.
                        SoundsHandler.Instance.ChangeSoundState();
                    }
                    SetSoundState();
                }
                break;
            case eGAMESTATE.Store:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseStorePage());
                    StartCoroutine(ShowMenuPage(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    mPrevState = eGAMESTATE.Store;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseStorePage());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "UnlockLevels")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, InAppPurchaseCallback);
                }
                else if (_btnName == "UpgradeAll")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppPurchaseCallback);
                }
                else if (_btnName == "UnlockAll")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppPurchaseCallback);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;
            case eGAMESTATE.Credits:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseCreditsPage());
                    // Credits is opened from Settings, so Back returns to Settings rather than the
                    // main menu.
                    StartCoroutine(ShowSettingsPage(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    mPrevState = eGAMESTATE.Credits;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseCreditsPage());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                break;

            case eGAMESTATE.CarSelection:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseCharacterSelection());
                    // Back from car selection returns to level selection, the reverse of the
                    // "Lvls" step.
                    StartCoroutine(ShowLevelSelectionPage(0.1f));
                }
                else if (_btnName == "Shop")
                {
                    mPrevState = eGAMESTATE.CarSelection;
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseCharacterSelection());
                    StartCoroutine(ShowShopPage(0.1f));
                }
                else if (_btnName == "Play")
                {
                    // Levels listed in StaticVariables.SnowLevelsArray map to "Theme2" and every
                    // other level to "Theme1". The name goes into
                    // StaticVariables.sSceneToBeLoaded, and the "LoadingScene" scene is loaded
                    // rather than the theme scene itself.
                    if (StaticVariables.SnowLevelsArray.Contains(StaticVariables.iSelectedLevel))
                    {
                        StaticVariables.sSceneToBeLoaded = "Theme2";
                    }
                    else
                    {
                        StaticVariables.sSceneToBeLoaded = "Theme1";
                    }
                    StaticVariables.mGameState = eGAMESTATE.None;
                    // mGameState is cleared first, so no branch here reacts to presses while
                    // LoadScene replaces the menu scene.
                    SceneManager.LoadScene("LoadingScene");
                }
                else if (_btnName == "FreeCash")
                {
                    // Free cash is a side page of car selection. Its Close branch reopens
                    // ShowCharacterSelection, and CloseFreeCash sets mGameState to CarSelection.
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseCharacterSelection());
                    StartCoroutine(ShowFreeCash(0.1f));
                }
                else if (_btnName == "UnlockCars")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter, InAppPurchaseCallback);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;

            case eGAMESTATE.Shop:
                if (_btnName == "Back")
                {
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseShopPage());
                    // Reopens the page stored in mPrevState. If it holds any state not listed, the
                    // Shop closes and no page is shown.
                    switch (mPrevState)
                    {
                        case eGAMESTATE.Menu:
                            StartCoroutine(ShowMenuPage(0.1f));
                            break;
                        case eGAMESTATE.LevelSelection:
                            StartCoroutine(ShowLevelSelectionPage(0.1f));
                            break;
                        case eGAMESTATE.Settings:
                            StartCoroutine(ShowSettingsPage(0.1f));
                            break;
                        case eGAMESTATE.Store:
                            StartCoroutine(ShowStorePage(0.1f));
                            break;
                        case eGAMESTATE.Credits:
                            StartCoroutine(ShowCreditsPage(0.1f));
                            break;
                        case eGAMESTATE.CarSelection:
                            StartCoroutine(ShowCharacterSelection(0.1f));
                            break;
                        default:
                            break;
                    }
                }
                else if (_btnName == "WatchVideo")
                {
                    // The premium video reports to OnVideoSuccess, which adds
                    // StaticVariables.iCoin_ShopVideo coins. The FreeCash "Video" button uses the
                    // same path.
                    OnShowVideo(2);
                }
                else if (_btnName == "Buy1")
                {
                    // Each Buy button requests one coin pack. For example, Buy1 sends CoinPack1,
                    // and InAppPurchaseCallback then adds StaticVariables.iCoin_Shop1 coins.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1, InAppPurchaseCallback);
                }
                else if (_btnName == "Buy2")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2, InAppPurchaseCallback);
                }
                else if (_btnName == "Buy3")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3, InAppPurchaseCallback);
                }
                else if (_btnName == "Buy4")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4, InAppPurchaseCallback);
                }
                else if (_btnName == "Buy5")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5, InAppPurchaseCallback);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;

            case eGAMESTATE.FreeCash:
                if (_btnName == "FB")
                {
                    // CheckSocialBtnVisibility runs on this same press, and because it tests only
                    // whether the key exists, the button hides at once. The stored value 1 carries
                    // no further meaning.
                    PlayerPrefs.SetInt("FB_CC", 1);
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_FB);
                    CheckSocialBtnVisibility();
                }
                else if (_btnName == "Tweet")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_twitter);
                    PlayerPrefs.SetInt("TWEET_CC", 1);
                    CheckSocialBtnVisibility();
                }
                else if (_btnName == "Insta")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Insta);
                    PlayerPrefs.SetInt("INSTA_CC", 1);
                    CheckSocialBtnVisibility();
                }
                else if (_btnName == "YouTube")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FreeCash_Youtube);
                    PlayerPrefs.SetInt("YT_CC", 1);
                    CheckSocialBtnVisibility();
                }
                else if (_btnName == "Video")
                {
                    OnShowVideo(2);
                }
                else if (_btnName == "Close")
                {
                    // Closing free cash leads back to car selection.
                    StaticVariables.mGameState = eGAMESTATE.None;
                    StartCoroutine(CloseFreeCash());
                    StartCoroutine(ShowCharacterSelection(0.1f));
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;
        }
    }
    void SetSoundState()
    {
        // Only a status of exactly 1 reads as on. Any other value shows "Sound Off".
        if (StaticVariables.iSoundStatus == 1)
        {
            _SoundTxt.text = "Sound On";
        }
        else
        {
            _SoundTxt.text = "Sound Off";
        }
    }
    /// <summary>
    /// Only hides and never shows, so a social button stays hidden once its PlayerPrefs key exists,
    /// whatever value was stored. The Rate button hides when AdsManager.Instance.IsRated is true.
    /// </summary>
    void CheckSocialBtnVisibility()
    {
        if (PlayerPrefs.HasKey("FB_CC"))
        {
            obj_BtnFB.SetActive(false);
        }
        if (PlayerPrefs.HasKey("TWEET_CC"))
        {
            obj_BtnTweet.SetActive(false);
        }
        if (PlayerPrefs.HasKey("INSTA_CC"))
        {
            obj_BtnInsta.SetActive(false);
        }
        if (PlayerPrefs.HasKey("YT_CC"))
        {
            obj_BtnYoutube.SetActive(false);
        }

        if(AdsManager.Instance.IsRated)
        {
            btn_Rate.SetActive(false);
        }
    }
    #endregion :::::::::::::::::::::::::::



    #region :::::::::: OTHER REALTED :::::::::
    /// <summary>
    /// Only ids 1 and 2 do anything. Id 1 passes no result callback, while id 2 sends its result to
    /// OnVideoSuccess. Any other id is ignored.
    /// </summary>
    void OnShowVideo(int videoID)
    {
        if (videoID == 1)//Normal : Show 500 coin
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
        }
        else if (videoID == 2)//Premium
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, OnVideoSuccess);
        }
    }
    /// <summary>
    /// Grants coins only when the reported state is ResumeVideoAds. For example, with iTotalCoins =
    /// 1000 and iCoin_ShopVideo = 200 the total becomes 1200. Any other state is ignored.
    /// </summary>
    public void OnVideoSuccess(eBUTTON_CALL_STATE mVideoState)
    {
        if (mVideoState == eBUTTON_CALL_STATE.ResumeVideoAds)
        {
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_ShopVideo + " Coins added Successfully!");
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_ShopVideo;
        }
    }

    
    /// <summary>
    /// Receives the result of every purchase that OnButtonClick requests. Each branch writes its
    /// reward into StaticVariables and shows a toast. An unrecognized state falls through to the
    /// final visibility refresh alone.
    /// </summary>
    public void InAppPurchaseCallback(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.CoinPack1)//COINPACK1
        {
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_Shop1;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_Shop1 + " Coins added Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.CoinPack2)//COINPACK2
        {
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_Shop2;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_Shop2 + " Coins added Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.CoinPack3)//COINPACK3
        {
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_Shop3;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_Shop3 + " Coins added Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.CoinPack4)//COINPACK4
        {
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_Shop4;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_Shop4 + " Coins added Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.CoinPack5)//COINPACK5
        {
            StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + StaticVariables.iCoin_Shop5;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! " + StaticVariables.iCoin_Shop5 + " Coins added Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels)//UNLOCKALLLEVELS
        {
            // Setting iUnlockedLevels to iTotalLevels is what makes the >= test in
            // CheckForButtonVisibility hide the level-unlock buttons.
            StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! All Levels are unlocked Successfully!");
        }
        else if (mSta == eBUTTON_CALL_STATE.UnlockAllCharacter)//UNLOCKALLCHARACTER
        {
            // Ten '1' characters. CheckForButtonVisibility compares against exactly this string,
            // so any other length or character leaves the car-upgrade buttons visible.
            StaticVariables.strUnlockedCars = "1111111111";
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! All cars are unlocked Successfully!");
            // Car details are refreshed only when FindObjectOfType finds an active
            // CarSelectionHandler in the scene.
            if (FindObjectOfType<CarSelectionHandler>())
            {
                FindObjectOfType<CarSelectionHandler>().SetSelectedCarDetails();
            }
        }
        else if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels_Character)//UNLOCKALLLEVELS AND CHARACTER
        {
            StaticVariables.strUnlockedCars = "1111111111";
            StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! All Cars and Levels are unlocked Successfully!");
            if (FindObjectOfType<CarSelectionHandler>())
            {
                FindObjectOfType<CarSelectionHandler>().SetSelectedCarDetails();
            }
        }
        else if (mSta == eBUTTON_CALL_STATE.Discount)//UNLOCKALLLEVELS AND CHARACTER
        {
            StaticVariables.strUnlockedCars = "1111111111";
            StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! All Cars and Levels are unlocked Successfully!");
            if (FindObjectOfType<CarSelectionHandler>())
            {
                FindObjectOfType<CarSelectionHandler>().SetSelectedCarDetails();
            }
            // ShowCharacterSelection checks this flag, so storing 1 stops the discount popup from
            // opening again.
            PlayerPrefs.SetInt("Discount", 1);
        }
        else if (mSta == eBUTTON_CALL_STATE.RemoveAds)
        {
            // RemoveAds only shows a toast here. adsfree is hidden only when PlayerPrefs
            // "NoAdsRequired" holds "success", and this method does not write that key.
            ExternalInterfaceHandler.Instance.ShowToastMsg("No ads Purchase success");
        }
        // Runs after every branch, including unrecognized states, so offers that a purchase has
        // made pointless are hidden straight away.
        CheckForButtonVisibility();
    }
    /// <summary>
    /// Check for Features Button Visibility
    /// </summary>
    public void CheckForButtonVisibility()
    {
        // The two flags record full unlocks so that the menu-wide unlock-all objects are hidden
        // only when levels and cars are both complete.
        bool bUnlockedAllLevels = false;
        bool bUnlockedAllCars = false;
        //Check For BTN_UNLOCK_LEVELS visibility
        if (StaticVariables.iUnlockedLevels >= StaticVariables.iTotalLevels)
        {
            btn_UnlockLevel_LS.SetActive(false);
            btn_UnlockLevel_Store.SetActive(false);
            bUnlockedAllLevels = true;
        }
        //Check For BTN_UNLOCK_CARS visibility
        if (StaticVariables.strUnlockedCars == "1111111111")
        {
            btn_UpgradeAll_CS.SetActive(false);
            btn_UpgradeAll_Store.SetActive(false);
            bUnlockedAllCars = true;
        }

        //Check For BTN_UNLOCAK_ALL visibility
        if (bUnlockedAllLevels && bUnlockedAllCars)
        {
            //Hide Button
            btn_UnlockAll.SetActive(false);
            menuunlockall.SetActive(false);
            adsfree.SetActive(false);
        }

        // Only the exact stored string "success" hides adsfree. Any other value leaves it as it
        // is.
        if (PlayerPrefs.GetString("NoAdsRequired") == "success")
        {
            adsfree.SetActive(false);
        }
        //Repeat check for unlocked levels
        if (StaticVariables.mGameState == eGAMESTATE.LevelSelection)
        {
            // Level entries are refreshed only while level selection is the current state. In any
            // other state they are skipped.
            CheckForLevelVisibility();
        }
    }

    void CheckForLevelVisibility()
    {
        // FindObjectsOfType returns only active objects, so only level entries under an active
        // panel are refreshed. Each LSLevelDetails updates itself through Visibility.
        LSLevelDetails[] lvlInfoArray = FindObjectsOfType<LSLevelDetails>();

        foreach (LSLevelDetails lvlInfo in lvlInfoArray)
        {
            lvlInfo.Visibility();
        }
    }
    #endregion :::::::::::::::::::::::::::


    #region :::::::: COROUTINES :::::::::
    /// <summary>
    /// Offer buttons are refreshed before the panel activates, and the list is scrolled to the
    /// unlocked row before the entry animation starts, so the page appears already in position.
    /// </summary>
    IEnumerator ShowLevelSelectionPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        CheckForButtonVisibility();
        obj_LS.SetActive(true);
        SetVisibilityOfButton(true);
        SetLevelContentPos();
        StartCoroutine(obj_LS.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.LevelSelection));
    }
    /// <summary>
    /// Starts the exit animation and then waits 0.1 seconds. It neither deactivates the panel nor
    /// changes mGameState.
    /// </summary>
    IEnumerator CloseLevelSelectionPage()
    {
        StartCoroutine(obj_LS.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);

    }

    IEnumerator ShowSettingsPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        obj_Settings.SetActive(true);
        SetVisibilityOfButton(true);
        StartCoroutine(obj_Settings.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.Settings));
    }
    IEnumerator CloseSettingsPage()
    {
        StartCoroutine(obj_Settings.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// Shows the GPlus element that CloseMenuPage hides. The watch-video button is enabled 0.75
    /// seconds after the entry animation starts rather than with the panel.
    /// </summary>
    IEnumerator ShowMenuPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
        obj_Menu.SetActive(true);
        StartCoroutine(obj_Menu.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.Menu));
        yield return new WaitForSeconds(0.75f);
        SetVisibilityOfButton(true);

    }
    /// <summary>
    /// Hides the GPlus element before the exit animation, so it is gone from every page the menu
    /// leads to.
    /// </summary>
    IEnumerator CloseMenuPage()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        StartCoroutine(obj_Menu.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator ShowFreeCash(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        obj_FreeCash.SetActive(true);
        StartCoroutine(obj_FreeCash.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.FreeCash));
    }
    /// <summary>
    /// Unlike the other Close coroutines, this one sets mGameState itself, to CarSelection, once
    /// the 0.1 second wait ends.
    /// </summary>
    IEnumerator CloseFreeCash()
    {
        StartCoroutine(obj_FreeCash.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);
        StaticVariables.mGameState = eGAMESTATE.CarSelection;

    }

    IEnumerator ShowStorePage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        CheckForButtonVisibility();
        obj_Store.SetActive(true);
        SetVisibilityOfButton(true);
        StartCoroutine(obj_Store.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.Store));
    }
    IEnumerator CloseStorePage()
    {
        StartCoroutine(obj_Store.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// The Shop hides both the watch-video button and obj_StorePlus. CloseShopPage restores
    /// obj_StorePlus, but the watch-video button returns only when a page that enables it is shown.
    /// </summary>
    IEnumerator ShowShopPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        obj_Shop.SetActive(true);
        SetVisibilityOfButton(false);
        obj_StorePlus.SetActive(false);
        StartCoroutine(obj_Shop.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.Shop));
    }
    IEnumerator CloseShopPage()
    {
        StartCoroutine(obj_Shop.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);
        obj_StorePlus.SetActive(true);
    }

    /// <summary>
    /// Credits, like free cash, never calls SetVisibilityOfButton, so the watch-video button keeps
    /// whatever state the previous page left it in.
    /// </summary>
    IEnumerator ShowCreditsPage(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        obj_Credits.SetActive(true);
        StartCoroutine(obj_Credits.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.Credits));
    }
    IEnumerator CloseCreditsPage()
    {
        StartCoroutine(obj_Credits.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// The discount check runs right after the entry animation starts, with no further wait, so the
    /// popup opens over the car selection page as it animates in.
    /// </summary>
    IEnumerator ShowCharacterSelection(float delayTime = 0)
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        yield return new WaitForSeconds(delayTime);
        CheckForButtonVisibility();
        obj_CS.SetActive(true);
        SetVisibilityOfButton(true);
        StartCoroutine(obj_CS.GetComponent<MenuPageAnimation>().EntryAnimation(eGAMESTATE.CarSelection));

        print(reachedupgrade);

        // PlayerPrefs.GetInt returns 0 for a missing "Discount" key, so the popup can appear until
        // a Discount purchase stores 1.
        if (AdsManager.Instance.isDiscountOn && reachedupgrade == 1)
        {
            if (PlayerPrefs.GetInt("Discount") != 1)
            {
                ShowDiscount();
            }
        }


        // Trace: a visit with reachedupgrade = 1 may show the popup and leaves it at 2. The next
        // visit leaves 3, and the one after reaches 4, which resets to 1.
        reachedupgrade++;

        if (reachedupgrade >= 4)
        {
            reachedupgrade = 1;
        }

    }
    IEnumerator CloseCharacterSelection()
    {
        StartCoroutine(obj_CS.GetComponent<MenuPageAnimation>().ExitAnimation());
        yield return new WaitForSeconds(0.1f);

    }
    #endregion :::::::::::::::::::::::::::
}
