/*
 * Plays game sounds on one AudioSource. playSound loads a clip by name from Resources under
 * Audio/GAME1 and plays it once, playBackgroundaudio selects from audioClips for looped playback,
 * and Update re-reads the mute setting every frame.
 */
using UnityEngine;

public class Game4_AudioController : MonoBehaviour
{
    public AudioClip[] audioClips;
    public AudioSource audioSource;
    int mute;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        mute = PlayerPrefs.GetInt("mute");
        // Any nonzero stored value mutes the source.
        if (mute == 0)
        {
            audioSource.mute = false;
        }
        else {
            audioSource.mute = true;
        }
    }

    public void playSound(string name)
    {
        AudioClip clip = Resources.Load("Audio/GAME1/" + name) as AudioClip;
        audioSource.PlayOneShot(clip);
    }

    public void playBackgroundaudio(string name)
    {
        foreach (AudioClip temp in audioClips)
        {
            if (temp.name == name)
            {
                audioSource.clip = temp;
            }
            audioSource.Play();
            audioSource.loop = true;
        }
    }
}
