/*
 * Plays the level-complete sequence as a coroutine. If the finished level was the newest one, it
 * unlocks the next and checks achievements. It then adds the coin reward and the cumulative score,
 * counts the time and reward up on screen, pops in the bottom items, requests the level-complete
 * ad, reveals the play button, and only at the very end sets mGameState to the state passed in.
 * The reward is kept in a field so Video2XRewards can pay it a second time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteAnimation : MonoBehaviour {
	public GameObject[] BottomMoveObjs;
	public GameObject btn_Play;
	public GameObject Title;
    public GameObject btn_Rewards;
	public CanvasGroup obj_CenterFade;
	public iTween.EaseType mType = iTween.EaseType.linear;

	public Text txt_TimeVal;
	public Text txt_RewardsVal;
	
	int rewards;
	public IEnumerator EntryAnimation(eGAMESTATE mState)
	{

        // Only replaying the highest unlocked level advances progress, capped at iTotalLevels;
        // replaying an earlier level unlocks nothing.
        if (StaticVariables.iUnlockedLevels == StaticVariables.iSelectedLevel && StaticVariables.iUnlockedLevels < StaticVariables.iTotalLevels)
        {
            StaticVariables.iUnlockedLevels++;
        }
        
        if (AchievementHandler.Instance)
        {
            AchievementHandler.Instance.CheckForAchievements();
        }

        // Items start at zero scale so the staggered ScaleTo calls below can grow them in.
        for (int i = 0; i < BottomMoveObjs.Length; i++)
		{
			BottomMoveObjs[i].transform.localScale = Vector3.zero;
		}        
        if(Title){
			Title.transform.localScale = Vector3.zero;
		}
        if (btn_Play)
        {
			btn_Play.SetActive(false);
		}
		
		UpdateTimerVal(0); 
		UpdateRewardsVal(0); 
		
		if(obj_CenterFade)
		{
			// iTween calls FadeCenterObject by name on this object each update, so that method
			// name must stay as written.
			iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0f,"to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", gameObject));                
		}
		if(Title){
			iTween.ScaleTo(Title, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easetype", mType, "islocal", true, "delay", 0.5f));
			yield return new WaitForSeconds(0.1f);
		}
        // Example: iLevelTime 60, level 3, extra rewards 50 gives 1000 - 300 = 700, plus 300 =
        // 1000, plus 50 = 1050; any time of 200 or more makes the time part 0.
        rewards = 1000 - GameTimerHandler.Instance.iLevelTime * 5;
        if (rewards <= 0)
            rewards = 0;

        rewards += 100 * StaticVariables.iSelectedLevel;
        rewards += UIHandler.Instance.iTotalExtraRewards;

		StaticVariables.iTotalCoins += rewards;
		
		// CC_Score is a running total across all completions, and that total, not this level's
		// reward, is what gets submitted.
		int score = rewards + PlayerPrefs.GetInt("CC_Score");
		PlayerPrefs.SetInt("CC_Score", score);
		ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, score);
		
		// The time display counts up from 0 to the level time over 0.5 s through UpdateTimerVal.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f,"to", GameTimerHandler.Instance.iLevelTime, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "UpdateTimerVal", "onupdatetarget", gameObject));
		yield return new WaitForSeconds(0.35f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0,"to", rewards, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "UpdateRewardsVal", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.35f);

		
		for (int i = 0; i < BottomMoveObjs.Length; i++)
		{
			// Each item waits 0.5 s and the loop adds 0.12 s between them, so the items pop in one
			// after another.
			iTween.ScaleTo(BottomMoveObjs[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", mType, "islocal", true, "delay", 0.5f));
			yield return new WaitForSeconds(0.12f);
		}
		yield return new WaitForSeconds(0.5f);
		
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
		
		if(btn_Play){
			btn_Play.SetActive(true);
			iTween.PunchScale(btn_Play, iTween.Hash("amount", Vector3.one * 0.25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.spring));
			yield return new WaitForSeconds(0.35f);
		}
		StaticVariables.mGameState  = mState;
	}
	public void FadeCenterObject(float Val)
	{
		obj_CenterFade.alpha = Val;
	}
	
	public void UpdateTimerVal(float val)
	{
		// Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as "2:05".
		int seconds 	= Mathf.FloorToInt(val % 60f);
		int minutes 	= Mathf.FloorToInt(val / 60f);
		txt_TimeVal.text = "" + minutes + ":" + seconds.ToString("00");
	}
	
	public void UpdateRewardsVal(int val)
	{
		txt_RewardsVal.text = "" + val;
	}
	public IEnumerator ExitAnimation(){
		yield return new WaitForSeconds(0.25f);
		gameObject.SetActive(false);
	}
    /// <summary>
    /// Pays the same reward again and animates the display from the single amount to double; hiding
    /// the button keeps it from being used twice on one showing.
    /// </summary>
    public void Video2XRewards()
    {
        btn_Rewards.SetActive(false);
        StaticVariables.iTotalCoins += rewards;
        iTween.ValueTo(gameObject, iTween.Hash("from", rewards, "to", rewards*2, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "UpdateRewardsVal", "onupdatetarget", gameObject));
    }
}
