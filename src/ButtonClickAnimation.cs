/*
 * Gives a UI element a press bounce on pointer down: it shrinks to 90% over 0.1 s, then springs
 * back with a slight overshoot. An object named "Unlocked" whose parent has LSLevelDetails also
 * stores that level as the selected one.
 */
using UnityEngine;

using UnityEngine.EventSystems;


public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {
    CanvasGroup _BtnCanvasGroup;

    void OnEnable()
    {

    }
    void OnDisable() { 
    
    }

	void Start () {
	
	}
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameObject.name == "Unlocked")
        {
            if (transform.parent.GetComponent<LSLevelDetails>())
            {
                StaticVariables.iSelectedLevel = transform.parent.GetComponent<LSLevelDetails>().levelNo;
            }
        }
        // Running iTween components are destroyed and the scale is reset before the new tweens
        // start, so rapid taps don't stack conflicting scale tweens or start from a half-shrunk
        // size.
        if (GetComponent<iTween>())
        {
            iTween[] mITweens = GetComponents<iTween>();
            for (int i = mITweens.Length - 1; i >= 0; i--)
            {
                Destroy(mITweens[i]);
            }
        }
        gameObject.transform.localScale = Vector3.one;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 0.9f, "time", 0.1f, "delay", 0f, "easetype", iTween.EaseType.linear));
        // The 0.1 s delay starts the grow-back exactly when the shrink ends; easeOutBack
        // overshoots past scale one before settling.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
    }
    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
