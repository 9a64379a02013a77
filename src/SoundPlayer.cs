/*
 * Makes the most recently awakened instance the static instance; play puts the given clip on the
 * attached AudioSource and starts it.
 */
using UnityEngine;


public class SoundPlayer : MonoBehaviour {

	public static SoundPlayer instance;

	public void Awake() {
		instance = this;
	}
	public void play(AudioClip clip) {
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
	}
}
