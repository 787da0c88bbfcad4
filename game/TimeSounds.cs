/*
 * Plays countdown and end sounds by polling Type, Time and Lives in PlayerPrefs, and sets points
 * back from 2 to 1 ten seconds after it becomes 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeSounds : MonoBehaviour {

	public AudioClip clock;
	public AudioClip sound;

	AudioSource audioSource;

	/// <summary>
	/// Keeps a second ten-second coroutine from starting while points is still 2.
	/// </summary>
	bool startedCountdown;
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
	}

	IEnumerator DoublePoints() {
		yield return new WaitForSeconds(10f);
		PlayerPrefs.SetInt ("points", 1);
		startedCountdown = false;
	}

	// Update is called once per frame
	void Update () {

		if (!startedCountdown && PlayerPrefs.GetInt ("points") == 2) {
			startedCountdown = true;
			StartCoroutine (DoublePoints ());
		}

		// Checking the current clip stops it from restarting every frame while Time stays at 10
		// for a whole second.
		if(!PlayerPrefs.GetString("Type").Equals("Classic") && PlayerPrefs.GetInt ("Time") == 10 && audioSource.clip != clock) {
			audioSource.clip = clock;
			audioSource.Play ();
		}
		if (!PlayerPrefs.GetString("Type").Equals("Classic") && PlayerPrefs.GetInt ("Time") == 1 && audioSource.clip != sound) {
			audioSource.loop = false;
			audioSource.clip = sound;
			audioSource.Play ();
		}
		if(PlayerPrefs.GetString("Type").Equals("Classic") && PlayerPrefs.GetInt ("Lives") == 0 && audioSource.clip != sound) {
			audioSource.loop = false;
			audioSource.clip = sound;
			audioSource.Play ();
		}
	}
}
