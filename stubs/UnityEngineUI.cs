// Stand-in for Unity's UI, scene and event-system modules (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.EventSystems): plain holders of what the scripts set, and
// LoadScene handed to the engine stand-in's scene builders.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}
}

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the start of the next frame; an unknown name is an error.</summary>
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
