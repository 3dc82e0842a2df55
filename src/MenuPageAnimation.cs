/*
 * Plays a menu page's entrance as a coroutine: the title and bottom objects start at zero scale
 * with the play button hidden, the centre CanvasGroup fades in, the title and then each bottom
 * object scale up in turn, the top objects move to local y 6, and the play button appears with a
 * punch. The state is written only after every wait, so StaticVariables.mGameState changes once
 * the whole sequence has played.
 */
using System.Collections;
using UnityEngine;
public class MenuPageAnimation : MonoBehaviour
{
	public GameObject[] BottomMoveObjs;
	public GameObject[] TopMoveObjs;
	public GameObject btn_Play;
    public GameObject Title;
    public CanvasGroup obj_CenterFade;
	public iTween.EaseType mType = iTween.EaseType.linear;
	public IEnumerator EntryAnimation(eGAMESTATE mState)
	{
		//-----------------
		for (int i = 0; i < BottomMoveObjs.Length; i++)
		{
			BottomMoveObjs[i].transform.localScale = Vector3.zero;
		}

        if (Title)
        {
            Title.transform.localScale = Vector3.zero;
        }
        //--------------------
        if(btn_Play)
		{
			btn_Play.SetActive (false);
		}
        //--------------------
        if (obj_CenterFade)
        {
            // iTween sends each value from 0 to 1 to FadeCenterObject by name on this object.
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
        }

        //----------
        if (Title)
        {
            iTween.ScaleTo(Title, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easetype", mType,
           "islocal", true, "delay", 0.5f));
            yield return new WaitForSeconds(0.1f);
        }
        //----------

        for (int i = 0; i < BottomMoveObjs.Length; i++)
		{
			iTween.ScaleTo(BottomMoveObjs[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", mType,
			"islocal", true, "delay", 0.5f));
            // Bottom objects start 0.12 seconds apart; with a title, three bottom objects and a
            // play button the state is set after 0.1 + 0.36 + 0.5 + 0.35 = 1.31 seconds.
            yield return new WaitForSeconds(0.12f);
        }
		//--------------
		for (int i = 0; i < TopMoveObjs.Length; i++)
		{
			iTween.MoveTo(TopMoveObjs[i], iTween.Hash("y", 6, "time", 0.25f, "easetype", mType,
			"islocal", true, "delay", 0.5f));
		}
		//-----------
		yield return new WaitForSeconds (0.5f);
		if (btn_Play)
		{
			btn_Play.SetActive (true);
			iTween.PunchScale (btn_Play, iTween.Hash ("amount", Vector3.one*0.25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.spring));
			yield return new WaitForSeconds (0.35f);
		}

        //--------------------------------------
        StaticVariables.mGameState = mState;
	}

    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }
	public IEnumerator ExitAnimation()
	{
		yield return new WaitForSeconds (0.25f);
        this.gameObject.SetActive(false);
	}

}
