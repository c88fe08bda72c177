/*
 * Plays menu sounds through one AudioSource and syncs its mute flag every frame from the mute
 * preference. Clips come either from Resources by name or from the audioClips array.
 */
using UnityEngine;

public class Menu_Audio : MonoBehaviour
{

	public AudioClip[] audioClips;
	public AudioSource audioSource;
    int mute;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        // A missing key reads as 0, so sound stays on by default.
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
	public void playSound (string name)
	{
        AudioClip ac = Resources.Load("Audio/GAME1/" + name) as AudioClip;
        audioSource.PlayOneShot(ac);
	}
	
	public void playBackgroundaudio(string name)
	{
		foreach (AudioClip ac in audioClips)
		{
			if (ac.name== name)
			{
				audioSource.clip = ac;
			}
		 	audioSource.Play();audioSource.loop = true;
		}
	}
}
