/*
 * Slides a popup in and out as two coroutines. Entry fades obj_FadeObj's CanvasGroup from 0 to 1,
 * slides the centre object to local y 0, then spreads the two eagle objects to plus and minus
 * xEagleMovePos and widens the scaling object to x scale 1 before writing the new game state. Exit
 * runs the same steps backwards, returning the centre object to the height Awake recorded, and
 * then deactivates this object.
 */
using System.Collections;
using UnityEngine;

public class PopUpAnimation : MonoBehaviour
{
	public GameObject obj_FadeObj;
	public GameObject obj_MoveCenterObject;
	public GameObject obj_Eagle_Left;
	public GameObject obj_Eagle_Right;
	public GameObject obj_ScalingObj;
	//	-------------
	private float yPosStart;
	public float xEagleMovePos = 230f;
	void Awake()
	{
		// Recorded before any entry tween moves the object, so exit can slide it back to where the
		// scene placed it.
		yPosStart = obj_MoveCenterObject.transform.localPosition.y;
	}
	//---------------- Main Entry Method --------------
	public IEnumerator OnEntryAnimation (eGAMESTATE mState, float delayTime = 0)
	{
		// Alpha is zeroed before the optional delay so the popup stays invisible while it waits.
		obj_FadeObj.GetComponent<CanvasGroup> ().alpha = 0f;
			yield return new WaitForSeconds (delayTime);

			iTween.ValueTo (obj_FadeObj, iTween.Hash ("from", 0.0f, "to", 1.0f, "time", 0.15f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChangeAlpha", "onupdatetarget", this.gameObject));

			iTween.MoveTo (obj_MoveCenterObject, iTween.Hash ("y", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
			// Waits slightly longer than the 0.5 second slide; with delayTime 0 the state is
			// written 0.55 + 0.15 = 0.7 seconds after the start.
			yield return new WaitForSeconds (0.55f);

			//---------


			iTween.MoveTo (obj_Eagle_Left, iTween.Hash ("x", -xEagleMovePos, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
			iTween.MoveTo (obj_Eagle_Right, iTween.Hash ("x", xEagleMovePos, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
			iTween.ScaleTo (obj_ScalingObj, iTween.Hash ("x", 1, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));

			yield return new WaitForSeconds (0.15f);

			//--------------
			StaticVariables.mGameState = mState;
	}

	/// <summary>
	/// Sets the CanvasGroup alpha; iTween calls it by this exact name.
	/// </summary>
	public void OnValueChangeAlpha(float val)
	{
		// Looks up the CanvasGroup on every update, so obj_FadeObj must carry one.
		obj_FadeObj.GetComponent<CanvasGroup> ().alpha = val;
	}

	public IEnumerator OnExitAnimation(float delayTime = 0)
	{
		yield return new WaitForSeconds (delayTime);
		//---------- INSIDE OBJECTS EAGLE & SCALING OBJECT
		iTween.MoveTo (obj_Eagle_Left, iTween.Hash ("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.MoveTo (obj_Eagle_Right, iTween.Hash ("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.ScaleTo (obj_ScalingObj, iTween.Hash ("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		yield return new WaitForSeconds (0.2f);

		//--------------
		iTween.MoveTo (obj_MoveCenterObject, iTween.Hash ("y", yPosStart, "time", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		yield return new WaitForSeconds (0.4f);
		//-------------
		iTween.ValueTo(obj_FadeObj, iTween.Hash("from", 1.0f,"to", 0.0f, "time", 0.15f,"easetype",iTween.EaseType.easeInSine,"onupdate","OnValueChangeAlpha","onupdatetarget",this.gameObject));
				yield return new WaitForSeconds (0.15f);
		//	-----------
		this.gameObject.SetActive (false);
		}

	}
