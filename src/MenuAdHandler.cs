using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Menu ad handler.
/// </summary>
public class MenuAdHandler : MonoBehaviour {

    /// <summary>
    /// Set in Awake. The getter falls back to a scene search while this is null.
    /// </summary>
    private static MenuAdHandler _instance;

   [Header("Menu Ad Components")]
    public Image menuAdBg;


    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static MenuAdHandler Instance {
        get {
            if (_instance == null) {
                // FindObjectOfType skips inactive objects, and Awake deactivates this one, so the
                // search finds nothing once it is hidden.
                _instance = FindObjectOfType<MenuAdHandler> ();
            }
            return _instance;
        }
    }

    void Awake() {
        _instance = this;
        // Starts hidden; only Enable shows it.
        Disable ();
    }



    /// <summary>
    /// Enable the MenuAd with specified texture.
    /// </summary>
    /// <param name="tex">Tex.</param>
	public void Enable(Texture2D tex, bool isFullScreen)
    {
        if (!isFullScreen) 
        {
            // A non-full-screen ad is drawn at 70% scale.
            transform.localScale = Vector3.one * 0.7f;
        }
        else
        {
            transform.localScale = Vector3.one;
        }

		// Uses the whole texture with a bottom-left pivot. A new sprite is created on every
		// Enable.
		menuAdBg.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Desactivate the MenuAd.
    /// </summary>
    public void Disable()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Close the MenuAd.
    /// </summary>
    public void Close()
    {
        Disable ();
		// The coroutine runs on AdsManager because this object has just been deactivated and
		// cannot run coroutines itself.
		AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));
    }

    /// <summary>
    /// Click on ad image. and close ad
    /// </summary>
    public void ClickOnAd()
    {
        Application.OpenURL (AdsManager.Instance.menuAdMarketUrl);
        // The store page opens first, so clicking the ad also moves on to the next level.
        Close ();
    }
}
