/*
 * Pops a panel in by fading the centre CanvasGroup in and spring-scaling each of ScaleObjs from
 * zero one after another, then writes the new game state; exit fades the group out over 0.5
 * seconds and deactivates the panel.
 */
using System.Collections;
using UnityEngine;
public class PopUpAnimationHandler : MonoBehaviour {
    public CanvasGroup obj_CenterFade;
    public GameObject[] ScaleObjs;

    public IEnumerator EntryAnimation(eGAMESTATE mState)
    {
        for (int i = 0; i < ScaleObjs.Length; i++)
        {
            ScaleObjs[i].transform.localScale = Vector3.zero;
        }
        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
            // The 0.4 second wait applies only when a fade group is set; without one the scaling
            // starts at once.
            yield return new WaitForSeconds(0.4f);
        }
        for (int i = 0; i < ScaleObjs.Length; i++)
        {
            iTween.ScaleTo(ScaleObjs[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.15f);
        }
        //	-------------- Updating GameState
        StaticVariables.mGameState = mState;
    }

    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }

    public IEnumerator ExitAnimation()
    {
        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 1f, "to", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
        }
        // Waits as long as the fade so the group reaches 0 before the panel is hidden.
        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);
    }
}
