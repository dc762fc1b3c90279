/*
 * Keeps one persistent sound object whose child AudioSources share the work: child 0 plays music,
 * child 2 plays button clicks, child 3 plays level fail or complete sounds, and child 4 plays
 * effects. Saved volumes are applied in Awake. The effects slider sets children 2, 3 and 4, and
 * the music slider sets child 0, and both write their values back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager_Script : MonoBehaviour
{
	public static SoundManager_Script _instance;

	public Slider volumeSilder;

	public Slider musicSilder;

	public AudioClip mmSound;

	public AudioClip gpSound;

	public AudioClip buttonClick;

	public AudioClip enemyDeath;

	public AudioClip levelFail;

	public AudioClip levelComplete;

	private void Awake()
	{
		// If a second instance wakes, it destroys the older object and takes over the static
		// reference.
		if (_instance == null)
		{
			_instance = this;
		}
		else if (_instance != this)
		{
			Destroy(_instance.gameObject);
			_instance = this;
		}
		DontDestroyOnLoad(gameObject);
		// Default volumes are 0.8 for effects and 0.4 for music when nothing is saved.
		set_AudioListinerVolume(PlayerPrefs.GetFloat(MyGameConstants.fxVolume, 0.8f));
		set_AudioListinerMusic(PlayerPrefs.GetFloat(MyGameConstants.musicVolume, 0.4f));
	}

	public void changeVolume()
	{
		PlayerPrefs.SetFloat(MyGameConstants.fxVolume, volumeSilder.value);
		// Children 2, 3 and 4 share the one effects volume.
		transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
		transform.GetChild(4).GetComponent<AudioSource>().volume = volumeSilder.value;
		transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
	}

	public void changeMusic_Vol()
	{
		transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
		PlayerPrefs.SetFloat(MyGameConstants.musicVolume, musicSilder.value);
	}

	public void set_AudioListinerVolume(float volume)
	{
		volumeSilder.value = volume;
		transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
		transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
		transform.GetChild(4).GetComponent<AudioSource>().volume = volume;
	}

	public void set_AudioListinerMusic(float volume)
	{
		transform.GetChild(0).GetComponent<AudioSource>().volume = volume;
		musicSilder.value = volume;
	}

	public void playMusic_Sound(AudioClip clip)
	{
		transform.GetChild(0).GetComponent<AudioSource>().clip = clip;
		transform.GetChild(0).GetComponent<AudioSource>().Play();
	}

	public void gp_Sound_Stop()
	{
		transform.GetChild(0).GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Stop rewinds an AudioSource, so Play here starts the clip again from the beginning.
	/// </summary>
	public void gp_Sound_Resume()
	{
		transform.GetChild(0).GetComponent<AudioSource>().Play();
	}

	public void buttonClickSound()
	{
		transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
		transform.GetChild(2).GetComponent<AudioSource>().Play();
	}

	public void levelFail_Or_CompleteSound(AudioClip clip)
	{
		transform.GetChild(3).GetComponent<AudioSource>().clip = clip;
		transform.GetChild(3).GetComponent<AudioSource>().Play();
	}

	public void Stop_levelFail_Or_CompleteSound()
	{
		transform.GetChild(3).GetComponent<AudioSource>().Stop();
	}

	public void PlayFX(AudioClip clip)
	{
		transform.GetChild(4).GetComponent<AudioSource>().clip = clip;
		transform.GetChild(4).GetComponent<AudioSource>().Play();
	}

	public void PlayFX_Death()
	{
		transform.GetChild(4).GetComponent<AudioSource>().clip = enemyDeath;
		transform.GetChild(4).GetComponent<AudioSource>().Play();
	}
}
