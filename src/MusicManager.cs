/*
 * Keeps the saved sound and music flags in step with the audio and the on/off buttons. Start plays
 * the attached music source and rewrites each flag, so anything other than "False", including a
 * missing key, becomes "True". Update polls both flags: the shared listener volume follows sound,
 * and the music source is played or paused. The toggle handlers only flip and save a flag and its
 * buttons, leaving the audio change to the next Update.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {


    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject MusicOn;
    public GameObject MusicOff;
    void Start()
    {


        GetComponent<AudioSource>().Play();
        // The music ignores the listeners' volume, so turning sound off leaves it playing aloud.
        GetComponent<AudioSource>().ignoreListenerVolume = true;

        // A missing key reads as an empty string, so on first launch both flags are stored as
        // True. Each branch also writes the value to disk.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    void Update()
    {
        // Flags are polled every frame, so a change saved by the toggles or another scene shows up
        // within one frame. Sound is switched through the volume all AudioListeners share, not
        // through single sources.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {


            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            // Every listener found is re-enabled on each frame while sound is on, including one
            // that another script has disabled.
            AudioListener[] listeners = FindObjectsOfType<AudioListener>();
            foreach (AudioListener listener in listeners)
            {
                listener.enabled = true;
            }
            AudioListener.volume = 1f;
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {

            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            AudioListener.volume = 0f;
        }


        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);

            // The isPlaying checks stop Play and Pause from being called again on every frame.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);

            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Pause();
            }

        }

    }
    public void SoundOnOff()
    {

        // Only "True" and "False" are handled. Start normalises the flag, so one branch normally
        // runs; any other value leaves the flag and buttons unchanged.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);


            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);


            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }
    public void MusicOnOff()
    {
        // This toggle works the same way as SoundOnOff. Update then plays or pauses the music to
        // match the new flag.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);


            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }
}
