/*
 * Plays the camera rig's end-of-level moves. On failure it drifts and swings round over ten
 * seconds, with the fail sound two seconds in. On completion it plays the success sound at once
 * and pulls back over three seconds.
 */
using UnityEngine;

#pragma warning disable CS0168, CS0219

public class CameraRotationScripts : MonoBehaviour {

	public void OnLevelFailed () {

		iTween.MoveTo (gameObject, iTween.Hash ("z", 4, "islocal", true, "time", 10f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (gameObject, iTween.Hash ("y", -175 , "islocal", true, "time", 10f, "easetype", iTween.EaseType.linear));

		Invoke ("SoundCheck", 2f);
	}

	void SoundCheck() {
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.LevelFail);
		}
	}

	public void OnLevelComplete() {

		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.LevelComplete);
		}

		iTween.MoveTo (gameObject, iTween.Hash ("z", -8 , "y" , 4f , "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
	}
}
