/*
 * Plays sound effects, loaded by name from the Audio/GAME1 resources folder, and background clips
 * chosen by name from audioClips, all through one shared AudioSource.
 */
using UnityEngine;

public class Game3_Audiocontroller : MonoBehaviour {
	public AudioClip[] audioClips;
	public AudioSource audioSource;
	private int mute;
	// Use this for initialization
	void Start () {
		
	}

	void Update(){
		// The saved mute flag is read every frame, so a change takes effect on the next frame; any
		// nonzero value mutes.
		mute = PlayerPrefs.GetInt ("mute");
		if (mute == 0) {
			audioSource.mute = false;
		} else {
			audioSource.mute = true;
		}
	}

	public void playSound(string name){
		AudioClip sound = Resources.Load ("Audio/GAME1/"+name) as AudioClip;
		audioSource.PlayOneShot (sound);
	}

	public void playBackgroundaudio(string name){
		foreach (AudioClip audioClip in audioClips) {
			if (audioClip.name == name) {
				audioSource.clip = audioClip;
			}
			audioSource.Play ();
			audioSource.loop = true;
		}
	}
}
