/*
 * Same player as the menu's audio controller, but it starts the "gift_audio" track. It plays
 * looped background music chosen by name, plays one-shot clips from Resources under Audio/GAME1,
 * and applies the "mute" preference to the AudioSource every frame.
 */
using UnityEngine;
using DG.Tweening;
public class Gift_Audiocontroller : MonoBehaviour
{
    // Start is called before the first frame update

    public AudioClip[] audioClips;
    public AudioSource audioSource;
    int mute;

    void Start()
    {

        playBackgroundaudio("gift_audio");
        
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame so that toggling mute elsewhere takes effect here without any call;
        // any nonzero value mutes the source.
        mute = PlayerPrefs.GetInt("mute");
        if (mute == 0)
        {
            audioSource.mute = false;

        }
        else
        {
            audioSource.mute = true;
        }

    }
    public void playSound(string name)
    {
        AudioClip audioclip = Resources.Load("Audio/GAME1/" + name) as AudioClip;
        audioSource.PlayOneShot(audioclip);


    }

    public void playBackgroundaudio(string name)
    {

        foreach (var audio in audioClips)
        {

            if (audio.name == name)
            {
                audioSource.clip = audio;

            }

            audioSource.Play();
            audioSource.loop = true;
        }

    }
}
