/*
 * Keeps one music player alive across scenes. It plays jungle in PlayScene and ac in StartScene,
 * restarting only when the clip changes. Every frame, an Ambiance value other than 1 silences the
 * music, and a Sound value other than 1 pauses all audio through AudioListener.pause, including
 * effects.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	private AudioSource audioSource;
	public AudioClip ac;
	public AudioClip jungle;

	void Start () {
		DontDestroyOnLoad (gameObject);
		audioSource = GetComponent<AudioSource>();
		audioSource.clip = ac;
		audioSource.Play ();
	}
	
	void Update () {
		if (Application.loadedLevelName.Equals ("PlayScene") && audioSource.clip!=jungle) {
			audioSource.clip=jungle;
			audioSource.Play();
		}
		if (Application.loadedLevelName.Equals ("StartScene") && audioSource.clip!=ac) {
			audioSource.clip=ac;
			audioSource.Play();
		}

		if (PlayerPrefs.GetInt ("Ambiance") == 1) {
			audioSource.volume=1f;		
		} else {
			audioSource.volume=0f;
		}

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause=false;
		}else{
			AudioListener.pause=true;
		}
	}
}
