/*
 * Keeps one SoundManager alive through the static instance. It plays ambient music, one-shot
 * effects loaded by name from Resources, and an alarm source, and it stores the sound and music
 * levels in PlayerPrefs. Awake loads the levels before applying levelMusic to the ambient source.
 * After that, a change to levelMusic reaches the ambient source only through UpdateMusicVolume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour

{
    public static SoundManager instance = null;
    public float levelSound;
    public float levelMusic;
    public AudioSource audioAmbient;
    public AudioSource alarm1;
    public bool alarm1On = false;

    private AudioSource audioSource;
    
    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;


    void Awake()
    {
        //Check if instance already exists
        if (instance == null)

            //if not, set instance to this
            instance = this;

        //If instance already exists and it's not this:
        else if (instance != this)
        {
            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a SoundManager.
            Destroy(gameObject);
            // Returning here stops a duplicate from loading settings or starting the ambient track
            // a second time.
            return;
        }

        LoadSoundSettings();
        // The effects source is created only here, so PlaySound depends on Awake having completed
        // on this instance.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioAmbient.volume = levelMusic;
        audioAmbient.Play();
    }

    public void PauseAmbient()
    {
        audioAmbient.Pause();
    }

    public void UnPauseAmbient()
    {
        audioAmbient.UnPause();
    }

    public void PlaySound(string name)
    {
        audioSource.volume = levelSound;
        // The clip is loaded from "Audio/" plus the name, so PlaySound("click") loads
        // "Audio/click". The volume is reset from levelSound on every call.
        audioSource.PlayOneShot((AudioClip)Resources.Load("Audio/"+ name));
    }

    public void PlayAlarm1()
    {
        // The flag stops repeated calls from restarting the alarm; StopAlarm1 clears it so the
        // alarm can play again.
        if (!alarm1On)
        {
            alarm1On = true;
            alarm1.volume = levelSound;                    
            alarm1.Play();
        }        
    }

    public void StopAlarm1()
    {
        if (alarm1On)
        {
            alarm1.Stop();
            alarm1On = false;
        }
    }

    public void UpdateMusicVolume()
    {
        audioAmbient.volume = levelMusic;
    }

    /// <summary>
    /// On the first run both levels default to 0.5 and are stored right away.
    /// </summary>
    public void LoadSoundSettings()
    {
        string key;

        key = "LEVEL_SOUND";
        if (PlayerPrefs.HasKey(key))
        {
            levelSound = PlayerPrefs.GetFloat(key);
        }
        else
        {
            levelSound = 0.5f;
            PlayerPrefs.SetFloat(key, levelSound);
        }
        key = "LEVEL_MUSIC";
        if (PlayerPrefs.HasKey(key))
        {
            levelMusic = PlayerPrefs.GetFloat(key);
        }
        else
        {
            levelMusic = 0.5f;
            PlayerPrefs.SetFloat(key, levelMusic);
        }
    }

    public void SaveSoundSettings()
    {
        PlayerPrefs.SetFloat("LEVEL_SOUND", levelSound);
        PlayerPrefs.SetFloat("LEVEL_MUSIC", levelMusic);
    }
}
