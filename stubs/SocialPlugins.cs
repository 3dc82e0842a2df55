// Stand-ins for the Facebook share and the social-page buttons: a share is a line, reported done to
// the game at once; a social page is opened as a URL line.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Share()
	{
		Debug.Log("facebook: shared");
		ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.FBShare);
	}
}

public class SocialButtonEvents : MonoBehaviour
{
	public static SocialButtonEvents Instance;
	public string facebookUrl = "https://facebook.example/page";
	public string instagramUrl = "https://instagram.example/page";
	public string twitterUrl = "https://twitter.example/page";
	public string youtubeUrl = "https://youtube.example/channel";

	void Awake()
	{
		Instance = this;
	}

	public void LikeGame() { Application.OpenURL(facebookUrl); }
	public void InstaGame() { Application.OpenURL(instagramUrl); }
	public void Follow() { Application.OpenURL(twitterUrl); }
	public void Subscribe() { Application.OpenURL(youtubeUrl); }
}
