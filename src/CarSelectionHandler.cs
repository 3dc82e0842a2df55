/*
 * Runs the car selection screen for the 1-based StaticVariables.iSelectedCar. It shows that car's
 * model, name and stat bars, plus either the unlocked panel or lock and purchase panels, depending
 * on the car's character in strUnlockedCars. A car is unlocked by paying coins, by watching its
 * required number of rewarded videos (counted per car in PlayerPrefs), or, for car 3, by a share.
 * Every path ends in OnBuySuccess, which sets the flag and redraws. _Cars and _carDetails are both
 * indexed by iSelectedCar - 1, so each must have an entry for every reachable car.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector data for one car; the three bar values are used as Image.fillAmount, which Unity
/// clamps to 0–1, and VideoToWatch is the total number of videos needed to unlock.
/// </summary>
[System.Serializable]
public class CarDetails
{
    public string _carName;
    public float _fHealthBar;
    public float _fSpeedBar;
    public float _fChainBar;

    public int CarCost;
    public int VideoToWatch;
}

public class CarSelectionHandler : MonoBehaviour
{

    public GameObject _CarsParent;
    public GameObject[] _Cars;
    public CarDetails[] _carDetails;
    public Text _CarName;
    public Image _HandlingBar;
    public Image _SpeedBar;
    public Image _ChainBar;

    public GameObject obj_Next;
    public GameObject obj_Prev;

    public GameObject obj_Locked;
    public GameObject obj_Unlocked;
    public GameObject obj_Lock;
    public GameObject obj_BuyCars;
    public GameObject obj_BuyShare;

    int costOfPurchase;
    int VideosCount;

    public Text txt_BuyCost;
    public Text txt_VideoCost;

    /// <summary>
    /// 0-based index of the car last drawn; -1 guarantees the first SetSelectedCarDetails does a
    /// full redraw.
    /// </summary>
    int selectedcar= -1;

    void OnEnable()
    {
        SetSelectedCarDetails();
        CarCameraVisibility(true);
    }
    void OnDisable()
    {
        CarCameraVisibility(false);
    }

    public void SetSelectedCarDetails()
    {
        // Model, name, bars and cost are rebuilt only when the selection changed; lock state and
        // video count below are recomputed on every call, because an unlock changes them without
        // changing the selection.
        if (selectedcar != StaticVariables.iSelectedCar - 1)
        {

            foreach (GameObject car in _Cars)
            {
                car.SetActive(false);
            }
            _Cars[StaticVariables.iSelectedCar - 1].SetActive(true);

            SetVisibilityNextPrev();
            _CarName.text = "" + _carDetails[StaticVariables.iSelectedCar - 1]._carName;
            _HandlingBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fHealthBar;
            _SpeedBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fSpeedBar;
            _ChainBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fChainBar;
            
            costOfPurchase = _carDetails[StaticVariables.iSelectedCar - 1].CarCost;
            selectedcar = StaticVariables.iSelectedCar - 1;
        }
        
        
        // For example, VideoToWatch 3 with 1 stored view gives VideosCount 2, shown as "Watch 2
        // Videos".
        VideosCount = _carDetails[StaticVariables.iSelectedCar - 1].VideoToWatch - PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar);
        if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar-1, 1) == "1")
        {
            obj_Lock.SetActive(false);
            obj_Locked.SetActive(false);
            obj_Unlocked.SetActive(true);
        }
        else
        {
            obj_Lock.SetActive(true);
            obj_Locked.SetActive(true);
            obj_Unlocked.SetActive(false);

            // Car 3 alone offers the share panel in place of the buy panel.
            if (StaticVariables.iSelectedCar == 3)
            {
                obj_BuyCars.SetActive(false);
                obj_BuyShare.SetActive(true);
            }
            else
            {
                obj_BuyCars.SetActive(true);
                obj_BuyShare.SetActive(false);
            }
            txt_BuyCost.text = "" + costOfPurchase;
            txt_VideoCost.text = "Watch " + VideosCount + " Videos";
        }

        // Runs after every refresh, so an unlock that just happened is reported immediately.
        if (AchievementHandler.Instance)
        {
            AchievementHandler.Instance.CheckForAchievements();
        }

    }
    void OnBuyWithCost()
    {
        // Cost equal to the balance is allowed and leaves 0 coins; a shortfall sends the player to
        // the shop instead.
        if (costOfPurchase <= StaticVariables.iTotalCoins)
        {
            StaticVariables.iTotalCoins -= costOfPurchase;
            OnBuySuccess();
        }
        else
        {
            MenuHandler.Instance.OnButtonClick("Shop");
        }
    }
    public void OnVideoSuccess(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            // Views persist per car under "VideoUnlockCar_" plus the 1-based car number; the
            // unlock fires once the count reaches VideoToWatch, and "<= 0" also covers views
            // beyond it.
            int iCount = PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar) + 1;
            PlayerPrefs.SetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar, iCount);
            VideosCount = _carDetails[StaticVariables.iSelectedCar - 1].VideoToWatch - PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar);

            if (VideosCount <= 0)
            {
                OnBuySuccess();
            }
            SetSelectedCarDetails();
        }
    }
    public void OnShareSuccess(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.FBShare)
        {
            OnBuySuccess();
            SetSelectedCarDetails();
        }
    }

    void OnBuySuccess()
    {
        // Replaces only the selected car's character with '1': with "1000000000" and car 4
        // selected, the result is "1001000000"; the loop rebuilds the string from the edited
        // array.
        string strUnlock = StaticVariables.strUnlockedCars;
        char[] tempVal = strUnlock.ToCharArray();
        tempVal[StaticVariables.iSelectedCar - 1] = '1';
        strUnlock = "";
        foreach (char myVal in tempVal)
        {
            strUnlock += myVal.ToString();
        }
        StaticVariables.strUnlockedCars = strUnlock;
        
        // The toast appears only when the unlock happens in the menu scene.
        if (Application.loadedLevelName == "MenuScene")
        {
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! New Car have Unlocked..!");
        }

        SetSelectedCarDetails();
        // Menu buttons may depend on which cars are unlocked, so they are re-evaluated after the
        // change.
        MenuHandler.Instance.CheckForButtonVisibility();
        
        
        
    }
    /// <summary>
    /// The bounds 1 and 10 match the limits in OnNextClick and OnPrevClick and the ten-character
    /// default of strUnlockedCars.
    /// </summary>
    void SetVisibilityNextPrev()
    {
        if (StaticVariables.iSelectedCar <= 1)
        {
            obj_Prev.SetActive(false);
            obj_Next.SetActive(true);
        }
        else if (StaticVariables.iSelectedCar >= 10)
        {
            obj_Next.SetActive(false);
            obj_Prev.SetActive(true);
        }
        else
        {
            obj_Prev.SetActive(true);
            obj_Next.SetActive(true);
        }

    }

    #region Button Clicks
    public void OnButtonClick(string _btnName)
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }
        // Buttons act only while mGameState is CarSelection; in any other state only the click
        // sound plays.
        switch (StaticVariables.mGameState)
        {
            case eGAMESTATE.CarSelection:
                if (_btnName == "Next")
                {
                    OnNextClick();
                }
                else if (_btnName == "Prev")
                {
                    OnPrevClick();
                }
                else if (_btnName == "Buy")
                {
                    OnBuyWithCost();
                }
                else if (_btnName == "VideoUnlock")
                {
                    // The callback receives the state value back, and OnVideoSuccess ignores any
                    // value other than CharacterUnlockVideoAds.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, OnVideoSuccess);
                }
                else if (_btnName == "ShareToUnlock")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, OnShareSuccess);
                }
                break;
        }
    }
    void OnNextClick()
    {
        if (StaticVariables.iSelectedCar >= 10)
        {
            return;
        }
        StaticVariables.iSelectedCar++;
        SetSelectedCarDetails();
    }
    void OnPrevClick()
    {
        if (StaticVariables.iSelectedCar <= 1)
        {
            return;
        }
        StaticVariables.iSelectedCar--;
        SetSelectedCarDetails();
    }
    #endregion
    /// <summary>
    /// Toggles the 3D car root with the screen; the null check lets the screen work without one
    /// assigned.
    /// </summary>
    public void CarCameraVisibility(bool isVisible)
    {
        if (_CarsParent)
        {
            _CarsParent.SetActive(isVisible);
        }
    }
    public void Check()
    {
        CarCameraVisibility(false);
    }
    /// <summary>
    /// Unlocks the selected car exactly as a successful share would, without any external call.
    /// </summary>
    public void Check1()
    {
        OnShareSuccess(eBUTTON_CALL_STATE.FBShare);
    }
}
