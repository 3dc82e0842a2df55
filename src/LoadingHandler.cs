using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene's script: loads the scene named in StaticVariables.sSceneToBeLoaded.
/// </summary>
public class LoadingHandler : MonoBehaviour {

	void Start() {
		SceneManager.LoadScene (StaticVariables.sSceneToBeLoaded);
	}
}
