/*
 * Plays the assigned button clip on this object's AudioSource, setting it as the clip on every
 * call.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
	public AudioClip buttonSound;
	private AudioSource audioSource;

	void Start () {
		audioSource = GetComponent<AudioSource>();
	}

	public void playButtonSound(){
		audioSource.clip = buttonSound;
		audioSource.Play ();
	}
}
