/*
 * Plays named sound clips and a looping background clip, and mutes its audio source whenever the
 * stored mute pref is non-zero.
 */
using UnityEngine;

public class Game2_Audiocontroller : MonoBehaviour {
	//Khai báo các thuộc tính

	public AudioClip[] audioClips;
	public AudioSource audioSource;
	private int mute;
	// Use this for initialization
	void Start () {

	}

	void Update(){
		// Read every frame. A missing key gives 0, which leaves the sound unmuted.
		mute = PlayerPrefs.GetInt ("mute");
		if (mute == 0) {
			audioSource.mute = false;
		} else {
			audioSource.mute = true;
		}
	}
	public void playSound(string name){
		AudioClip soundName = Resources.Load ("Audio/GAME1/"+ name) as AudioClip;
		audioSource.PlayOneShot (soundName);
	}

	public void playBackgroundaudio(string name){
		foreach (AudioClip c in audioClips){
			if (c.name == name) {
				audioSource.clip = c;
			}
			audioSource.Play ();
			audioSource.loop = true;
		}
	}
}
