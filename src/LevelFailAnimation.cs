/*
 * Plays the level-failed results sequence, with the same timing as the completion panel. It does
 * not unlock levels, check achievements or submit a score. It adds a smaller consolation reward,
 * requests the LevelFailed ad, and sets mGameState to the given state only at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelFailAnimation : MonoBehaviour {
    public GameObject[] BottomMoveObjs;
    public GameObject btn_Play;
    public GameObject Title;
    public CanvasGroup obj_CenterFade;
    public iTween.EaseType mType = iTween.EaseType.linear;

    public Text txt_TimeVal;
    public Text txt_RewardsVal;

    int rewards;
    public IEnumerator EntryAnimation(eGAMESTATE mState)
    {

        for (int i = 0; i < BottomMoveObjs.Length; i++)
        {
            BottomMoveObjs[i].transform.localScale = Vector3.zero;
        }
        if (Title)
        {
            Title.transform.localScale = Vector3.zero;
        }
        if (btn_Play)
        {
            btn_Play.SetActive(false);
        }

        UpdateTimerVal(0);
        UpdateRewardsVal(0);

        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", gameObject));
        }
        if (Title)
        {
            iTween.ScaleTo(Title, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easetype", mType, "islocal", true, "delay", 0.5f));
            yield return new WaitForSeconds(0.1f);
        }
        // Example: time 40 at level 2 gives 500 - 200 = 300, plus 50 = 350; times of 100 or more
        // leave only the per-level part.
        rewards = 500 - GameTimerHandler.Instance.iLevelTime * 5;
        if (rewards <= 0)
            rewards = 0;

        rewards += 25 * StaticVariables.iSelectedLevel;

        // Coins are credited before the count-up animation starts, so stopping the coroutine early
        // keeps the reward.
        StaticVariables.iTotalCoins += rewards;

        
        
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", GameTimerHandler.Instance.iLevelTime, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "UpdateTimerVal", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.35f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", rewards, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "UpdateRewardsVal", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.35f);


        // Items grow in with a 0.5 s delay each, spaced 0.12 s apart by the loop.
        for (int i = 0; i < BottomMoveObjs.Length; i++)
        {
            iTween.ScaleTo(BottomMoveObjs[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", mType, "islocal", true, "delay", 0.5f));
            yield return new WaitForSeconds(0.12f);
        }
        yield return new WaitForSeconds(0.5f);

        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed);

        if (btn_Play)
        {
            btn_Play.SetActive(true);
            iTween.PunchScale(btn_Play, iTween.Hash("amount", Vector3.one * 0.25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.35f);
        }
        StaticVariables.mGameState = mState;
    }
    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }

    public void UpdateTimerVal(float val)
    {
        // Splits seconds into minutes and a zero-padded remainder, e.g. 75 shows as "1:15".
        int seconds = Mathf.FloorToInt(val % 60f);
        int minutes = Mathf.FloorToInt(val / 60f);
        txt_TimeVal.text = "" + minutes + ":" + seconds.ToString("00");
    }

    public void UpdateRewardsVal(int val)
    {
        txt_RewardsVal.text = "" + val;
    }
    /// <summary>
    /// Deactivating the object stops coroutines running on it, so the deactivation is left as the
    /// final step.
    /// </summary>
    public IEnumerator ExitAnimation()
    {
        yield return new WaitForSeconds(0.25f);
        gameObject.SetActive(false);
    }
    public void Video2XRewards()
    {
    }
}
