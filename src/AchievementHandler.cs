/*
 * Submits achievements through ExternalInterfaceHandler according to saved progress. Level
 * thresholds 3, 6, 8, 10 and 13, plus reaching iTotalLevels, map to ids 0, 2, 4, 6, 8 and 9.
 * Unlock flags at positions 1 to 4 of strUnlockedCars map to ids 1, 3, 5 and 7. Callers reach it
 * through the static Instance after changing progress, and CheckForAchievements resends every
 * condition that currently holds each time it runs.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour
{
    public static AchievementHandler Instance;

    /// <summary>
    /// Claims the shared reference only when it is empty; Awake below assigns it unconditionally,
    /// so the most recently awakened component holds it.
    /// </summary>
    private void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void OnDisable()
    {
        // Both callers shown test Instance before use, so clearing it makes their achievement
        // checks silent no-ops until another component enables.
        if (Instance)
        {
            Instance = null;
        }
    }


    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }


    public void CheckForAchievements()
    {
        #region Level

        // The checks are cumulative rather than exclusive: with iUnlockedLevels at 8, ids 0, 2 and
        // 4 are all submitted on the same call.
        if (StaticVariables.iUnlockedLevels >= 3)
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 0);
        }
        if (StaticVariables.iUnlockedLevels >= 6)
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 2);
        }
        if (StaticVariables.iUnlockedLevels >= 8)
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 4);
        }
        if (StaticVariables.iUnlockedLevels >= 10)
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 6);
        }

		if (StaticVariables.iUnlockedLevels >= 13)
		{
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 8);
		}
		if (StaticVariables.iUnlockedLevels >= StaticVariables.iTotalLevels)
		{
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 9);
		}
        #endregion

        #region Vehicle

        // Index i holds car i+1's flag, so the first car (index 0) has no achievement; the string
        // must be at least five characters or Substring throws ArgumentOutOfRangeException.
        if (StaticVariables.strUnlockedCars.Substring(1, 1) == "1")
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 1);
        }
        if (StaticVariables.strUnlockedCars.Substring(2, 1) == "1")
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 3);
        }
        if (StaticVariables.strUnlockedCars.Substring(3, 1) == "1")
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 5);
        }
        if (StaticVariables.strUnlockedCars.Substring(4, 1) == "1")
        {
            ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, 7);
        }

        #endregion
    }
}
