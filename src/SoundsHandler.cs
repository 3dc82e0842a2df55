/*
 * Plays background music and one-shot effects through two AudioSources, reached through the static
 * Instance. Switching music restarts the source at volume 0 and fades it to a per-track target
 * over three seconds with iTween, which feeds values back through updateVolumeItween; muting is
 * global, through AudioListener.volume.
 */
using UnityEngine;
public class SoundsHandler : MonoBehaviour
{
	public static SoundsHandler Instance;
	[SerializeField]
	private AudioSource _BGSoundsource;
	[SerializeField]
	private AudioSource _EffectsSoundssource;
	public AudioClip[] _BGSounds;
	public AudioClip _ButtonSound;
	public AudioClip _LFSound;
	public AudioClip _LCSound;
	public AudioClip _Blast;
	float BGVolume = 0.5f;
	private eBGSoundSource mState = eBGSoundSource.NOSound;
	void Awake ()
	{
		Instance = this;
		// Keeps this handler and its music alive across scene loads.
		DontDestroyOnLoad (this);
	}

	public void ChangeSoundState ()
	{
		// Any value other than 1 becomes 1, so the status toggles between 0 and 1 and the listener
		// volume follows it.
		if (StaticVariables.iSoundStatus == 1) {
			StaticVariables.iSoundStatus = 0;
		} else {
			StaticVariables.iSoundStatus = 1;
		}
		AudioListener.volume = StaticVariables.iSoundStatus;
	}

	public void OnChangeBGSound (eBGSoundSource mSource)
	{
		// A repeat request for the current track is ignored so the music does not restart; since
		// mState starts as NOSound, an early NOSound request is ignored too.
		if (mState == mSource) {
			return;
		}
		mState = mSource;
		// The enum's numeric value indexes _BGSounds, so the array order must match
		// eBGSoundSource.
		_BGSoundsource.clip = _BGSounds [(int)mSource];
		_BGSoundsource.Play ();
		_BGSoundsource.volume = 0;
		BGVolume = 0.5f;
		if (mSource == eBGSoundSource.Theme1 || mSource == eBGSoundSource.Theme2) {
			BGVolume = 0.25f;
		}
		FadeVolumeOfBG (false);
	}

	public void FadeVolumeOfBG (bool FadeOut)
	{
		float mVolume = 0f;
		// Fading out only lowers the volume to 0; the clip keeps playing.
		if (FadeOut) {
			mVolume = 0f;
		} else {
			mVolume = BGVolume;
		}
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", _BGSoundsource.volume, "to", mVolume, "time", 3f, "easetype", iTween.EaseType.linear, "onupdate", "updateVolumeItween", "onupdatetarget", this.gameObject));
	}

	public void updateVolumeItween (float vl)
	{
		_BGSoundsource.volume = vl;
	}

	public void OnPlayEffect (eEffectSoundSource mEffects)
	{
		switch (mEffects) {
		case eEffectSoundSource.Button:
			PlayButtonSound ();
			break;
		case eEffectSoundSource.LevelFail:
			PlayLevelFail ();
			break;
		case eEffectSoundSource.LevelComplete:
			PlayLevelComplete ();
			break;
		// The DroneBlast effect plays the _Blast clip.
		case eEffectSoundSource.DroneBlast:
			PlayBlast ();
			break;
		}
	}

	private void PlayButtonSound ()
	{
		_EffectsSoundssource.PlayOneShot (_ButtonSound);
	}

	private void PlayLevelComplete ()
	{
		_EffectsSoundssource.PlayOneShot (_LCSound);
	}

	private void PlayLevelFail ()
	{
		_EffectsSoundssource.PlayOneShot (_LFSound);
	}

	private void PlayBlast ()
	{
		_EffectsSoundssource.PlayOneShot (_Blast);
	}
}
