/*
 * Plays looping background music and one-shot sound effects through one AudioSource, which
 * instantiateManager adds to this singleton's GameObject. instantiateManager must run before any
 * method that touches that source. Music and effects each have an on flag and a volume. The flags
 * are written to PlayerPrefsManager whenever they are set, written again on pause and quit, and
 * restored at start. Music volume lives on the AudioSource itself, while sfxVolume is a field
 * applied to each one-shot relative to that source volume.
 */
using UnityEngine;
using System.Collections;

public class CustomSoundManager : SingletonMonoBehaviour<CustomSoundManager>
{
    protected CustomSoundManager() { }

    private bool _isMusicOn = false;
    public bool isMusicOn
    {
		get{
			return _isMusicOn;
		}
		set
		{
			_isMusicOn = value;
			// Each flag is written under the same key that instantiateManager reads it back from
			// and that OnApplicationPause and OnApplicationQuit rewrite.
			PlayerPrefsManager.Instance.SetBool ("SRUnityisSFXOn",_isMusicOn);
		}
	}
	private bool _isSFXOn = false;
	public bool isSFXOn{
		get{
			return _isSFXOn;
		}
		set
		{
			_isSFXOn = value;
			PlayerPrefsManager.Instance.SetBool ("SRUnityisMusicOn",_isSFXOn );
		}
	}
	private AudioSource source;
	private bool isPause = false;
	private float sfxVolume = 1.0f;

    public void instantiateManager()
	{		
		// The source is added before the volume calls because setMusicVolume writes to it.
		source = gameObject.AddComponent<AudioSource>();			
		gameObject.AddComponent<AudioListener> ();			
		setMusicVolume (PlayerPrefsManager.Instance.GetFloat ("SRUnityisMusicVOL", 1));
        setSfxVolume(PlayerPrefsManager.Instance.GetFloat("SRUnityisSFXVOL", 1));
        // The flags are loaded before the music starts, so isMusicOn decides between Play and
        // Pause. The pauseMusic call that follows leaves the music paused until resumeMusic is
        // called.
        isMusicOn = PlayerPrefsManager.Instance.GetBool ("SRUnityisSFXOn", true);
		isSFXOn = PlayerPrefsManager.Instance.GetBool ("SRUnityisMusicOn", true);		
        playBackGroundMusicWithFileName("Sounds/BgSound");
        pauseMusic ();
	}
	
	public void OnApplicationPause()
	{		
		if (isMusicOn)
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisSFXOn", true);
		}
		else
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisSFXOn", false);
		}
		
		if (isSFXOn)
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisMusicOn", true);
		}
		else
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisMusicOn", false);
		}
	}

	public void OnApplicationQuit()
	{		
		if (isMusicOn)
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisSFXOn", true);
		}
		else
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisSFXOn", false);
		}
		
		if (isSFXOn)
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisMusicOn", true);
		}
		else
		{
            PlayerPrefsManager.Instance.SetBool("SRUnityisMusicOn", false);
		}
	}
							
	public void playBackGroundMusicWithClip(AudioClip clip, AudioSource aSource)
	{
		// A clip is swapped in when the source has none or one of another name. The same clip
		// keeps playing uninterrupted.
		if (aSource.clip == null || !clip.name.Equals (aSource.clip.name))
		{
			aSource.Stop ();
			aSource.clip = clip;
			aSource.loop = true;
			if (aSource.GetComponent<AudioSource>().volume > 0.001f)
			{
				if (isMusicOn)
				{
					aSource.Play ();
				}
				else
				{
					aSource.Pause ();
				}
			}			
		}
	}	
	
	public void playBackGroundMusicWithFileName(string clipName,AudioSource aSource,bool isLooped=false)
	{
		// Unlike the single-argument overload, this one returns early only when the same clip is
		// already playing. It also sets the volume to 0.8 and loops only when asked to.
		AudioClip clip = (Resources.Load (clipName)) as AudioClip;
		if (clip != null)
        {
            if (aSource.clip != null && clip.name.Equals(aSource.clip.name) && aSource.isPlaying)
            {
                return;
            }

			aSource.Stop ();
			aSource.clip = clip;
			aSource.loop = isLooped;
            aSource.GetComponent<AudioSource>().volume = 0.8f;
			if (isMusicOn)
			{
				aSource.Play ();
			}
			else
			{
				aSource.Pause ();
			}
		}
	}	
	
	public void playLoopedSFX(AudioSource auSource)
	{
		if (auSource != null && auSource.clip != null)
		{
			auSource.Stop ();
			auSource.loop = true;
			if (auSource.GetComponent<AudioSource>().volume > 0)
			{
                auSource.GetComponent<AudioSource>().volume = sfxVolume / auSource.GetComponent<AudioSource>().volume;
			}
			else
			{
                auSource.GetComponent<AudioSource>().volume = sfxVolume / 0.001f;
			}			
			if (isSFXOn)
			{
				auSource.Play ();
			}
			else
			{
				auSource.Pause ();
			}
		}
	}

	public void playBackGroundMusicWithFileName(string clipName)
	{		
		AudioClip clip = (Resources.Load (clipName)) as AudioClip;
		if (this.source.clip == null || !clip.name.Equals (this.source.clip.name))
		{
			stopBackgroundMusic ();

			this.source.clip = clip;			
			this.source.loop = true;
			// A source at the 0.001 floor set by setMusicVolume gets the new clip but is neither
			// played nor paused.
			if (source.GetComponent<AudioSource>().volume > 0.001f)
			{
				if (isMusicOn)
				{
					source.Play ();
				}
				else
				{
					source.Pause ();
				}
			}
		}
	}	
	
	public void playClipWithFileName(string clipName)
	{
		if (!isSFXOn)
		{
            return;
        }

		AudioClip clip = (Resources.Load (clipName)) as AudioClip;
		float vol;
		// PlayOneShot multiplies its scale by the source volume, so dividing by that volume makes
		// the effect sound at sfxVolume. With sfxVolume 0.5 and a source volume of 0.8, the scale
		// is 0.625 and the effect is heard at 0.5. A zero volume is replaced by 0.001 to avoid
		// dividing by zero.
		if (source.GetComponent<AudioSource>().volume > 0)
		{
            vol = sfxVolume / source.GetComponent<AudioSource>().volume;
		}
		else
		{
            vol = sfxVolume / 0.001f;;
		}
		source.PlayOneShot (clip, vol);
    }	
	
	public void playClipWithFileName(AudioClip clip)
	{
		if (!isSFXOn)
		{
			return;
		}

		if (clip == null)
		{
			return;
		}

		float vol;
		// Uses the same scaling as the string overload, and here a null clip is ignored.
		if (source.GetComponent<AudioSource>().volume > 0)
		{
            vol = sfxVolume / source.GetComponent<AudioSource>().volume;
		}
		else
		{
            vol = sfxVolume / 0.001f;;
		}
		source.PlayOneShot (clip, vol);		
	}		
	
	
	public void playClipWithFileName(AudioClip clip,AudioSource aSource)
	{
        if (!isSFXOn)
        {
			return;
		}

		if (clip == null || aSource == null)
		{
			return;
		}		
		float vol;
		// Scales against the volume of the passed source, not the manager's own source.
		if (aSource.GetComponent<AudioSource>().volume > 0)
		{
            vol = sfxVolume / aSource.GetComponent<AudioSource>().volume;
		}
		else
		{
            vol = sfxVolume / 0.001f;;
		}
		aSource.PlayOneShot (clip, vol);		
	}			
	
	public void stopBackgroundMusic()
	{
		source.loop = false;
		source.Stop ();
	}	
	
	public void pauseMusic()
	{
		if (source != null)
		{
			source.Pause ();	
		}
	}
	
	public void resumeMusic()
	{		
		if (isMusicOn && !source.isPlaying)
		{
			source.Play ();
		}
	}	
	
	public IEnumerator FadeAudio (float timer, Fade fadeType) 
	{
		// Each pass advances i by deltaTime / timer, so a timer of 2 moves the volume about half
		// the way per second. The loop ends once i passes 1, going from 0 to 1 for In or from 1 to
		// 0 for Out.
		float start = fadeType == Fade.In ? 0f : 1.0f;
		float end = fadeType == Fade.In ? 1.0f : 0.0f;
		float i = 0.0f;
		float step = 1.0f/timer;
		while (i <= 1.0f)
		{
			i += step * Time.deltaTime;            
            source.GetComponent<AudioSource>().volume = Mathf.Lerp (start, end, i);                       
            yield return new WaitForSeconds (step * Time.deltaTime);
		}
	}
	
	public void setMusicVolume(float vol)
	{
		// Values above 1 clamp to 1. At or below 0.001 the volume floors at 0.001 and music
		// pauses. isPause records that pause, so raising the volume resumes playback when music
		// is on.
		if (vol > 1)
		{
			if (isPause)
			{
				isPause=false;
				resumeMusic();
			}
            source.GetComponent<AudioSource>().volume = 1.0f;                    
        } else if (vol > 0.001f)
		{            
			if (isPause)
			{
				isPause=false;
				resumeMusic();
			}
            source.GetComponent<AudioSource>().volume = vol;			
		}
		else
		{            
			source.GetComponent<AudioSource>().volume = 0.001f;
			isPause=true;
			pauseMusic();
		}
	}
	
	public void setSfxVolume(float vol)
	{		
		// Only the upper end is clamped; values at or below zero are stored as given.
		if (vol > 1)
		{
			sfxVolume = 1.0f;
		}
		else
		{
			sfxVolume = vol;
		}
	}	
		
	public float getMusicVolume()
	{
        return source.GetComponent<AudioSource>().volume;
	}

    public enum Fade
    {
        In = 0,
        Out = 1
    }
}
