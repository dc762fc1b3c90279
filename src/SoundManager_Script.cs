using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent audio manager. It expects children by position: 0 music, 2 button clicks, 3 level
/// fail or complete, 4 effects.
/// </summary>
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
		// A newer instance replaces the old one, so the sliders of the latest loaded scene stay
		// connected.
		if (_instance == null)
		{
			_instance = this;
		}
		else if (_instance != this)
		{
			UnityEngine.Object.Destroy(_instance.gameObject);
			_instance = this;
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// Saved volumes are restored on load, with defaults of 0.8 for effects and 0.4 for music.
		set_AudioListinerVolume(PlayerPrefs.GetFloat(MyGameConstants.fxVolume, 0.8f));
		set_AudioListinerMusic(PlayerPrefs.GetFloat(MyGameConstants.musicVolume, 0.4f));
	}

	public void changeVolume()
	{
		PlayerPrefs.SetFloat(MyGameConstants.fxVolume, volumeSilder.value);
		// One effects slider drives all three effect sources, 2, 3 and 4.
		base.transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
		base.transform.GetChild(4).GetComponent<AudioSource>().volume = volumeSilder.value;
		base.transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
	}

	public void changeMusic_Vol()
	{
		base.transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
		PlayerPrefs.SetFloat(MyGameConstants.musicVolume, musicSilder.value);
	}

	public void set_AudioListinerVolume(float temp)
	{
		volumeSilder.value = temp;
		base.transform.GetChild(2).GetComponent<AudioSource>().volume = volumeSilder.value;
		base.transform.GetChild(3).GetComponent<AudioSource>().volume = volumeSilder.value;
		base.transform.GetChild(4).GetComponent<AudioSource>().volume = temp;
	}

	public void set_AudioListinerMusic(float temp)
	{
		base.transform.GetChild(0).GetComponent<AudioSource>().volume = temp;
		musicSilder.value = temp;
	}

	public void playMusic_Sound(AudioClip temp)
	{
		base.transform.GetChild(0).GetComponent<AudioSource>().clip = temp;
		base.transform.GetChild(0).GetComponent<AudioSource>().Play();
	}

	public void gp_Sound_Stop()
	{
		base.transform.GetChild(0).GetComponent<AudioSource>().Stop();
	}

	public void gp_Sound_Resume()
	{
		// Play starts the clip from the beginning rather than from where Stop left it.
		base.transform.GetChild(0).GetComponent<AudioSource>().Play();
	}

	public void buttonClickSound()
	{
		base.transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
		base.transform.GetChild(2).GetComponent<AudioSource>().Play();
	}

	public void levelFail_Or_CompleteSound(AudioClip temp)
	{
		base.transform.GetChild(3).GetComponent<AudioSource>().clip = temp;
		base.transform.GetChild(3).GetComponent<AudioSource>().Play();
	}

	public void Stop_levelFail_Or_CompleteSound()
	{
		base.transform.GetChild(3).GetComponent<AudioSource>().Stop();
	}

	public void PlayFX(AudioClip temp)
	{
		base.transform.GetChild(4).GetComponent<AudioSource>().clip = temp;
		base.transform.GetChild(4).GetComponent<AudioSource>().Play();
	}

	public void PlayFX_Death()
	{
		base.transform.GetChild(4).GetComponent<AudioSource>().clip = enemyDeath;
		base.transform.GetChild(4).GetComponent<AudioSource>().Play();
	}
}
