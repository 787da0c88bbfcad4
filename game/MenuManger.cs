/*
 * Runs the menu scenes. It ensures one persistent Music object, writes PlayerPrefs defaults on
 * first run and plays scene-specific sounds. On scene 0 it slides the logo and menu into place.
 * Mode buttons store the chosen Type in PlayerPrefs and load scene 3, where the game reads it.
 * Every scene switch goes through ChangeScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuManger : MonoBehaviour {
	private GameObject blackImage;
	private GameObject logo;
	private GameObject menu;
	public GameObject music;
	public AudioClip ac;
	public AudioClip tadam;
	private AudioSource audioSource;

	private void Awake(){
		// Searching for the clone name means the Music object, which survives scene loads, is
		// spawned only once.
		if (GameObject.Find ("Music(Clone)") == null) {
			Instantiate (music, transform.position, Quaternion.identity);
		}
		// A missing Score key marks the first run, and all defaults are written together.
		if (!PlayerPrefs.HasKey ("Score")) {
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("Ambiance", 1);
			PlayerPrefs.SetInt ("Score", 0);
			PlayerPrefs.SetInt ("Lives", 3);
			PlayerPrefs.SetInt ("Time", 60);
			PlayerPrefs.SetInt ("ExtraTime", 0);
			PlayerPrefs.SetInt ("points", 1);
			PlayerPrefs.SetInt("Highscore",0);
			PlayerPrefs.SetString ("Type", "Classic");
		}
	}

	void Start () {

		// audioSource is only assigned in StartScene and ChooseLevel. The OnStartGame handlers
		// call Play on it, so they depend on running in one of those scenes; in ChooseLevel that
		// plays tadam.
		if (Application.loadedLevelName.Equals ("StartScene")) {
			audioSource = GetComponent<AudioSource>();
			audioSource.clip = ac;
			audioSource.Play();
		}
		if (Application.loadedLevelName.Equals ("ChooseLevel")) {
			audioSource = GetComponent<AudioSource>();
			audioSource.clip = tadam;
		}
		// The BlackImage object is found by name, and Update keeps retrying while it is missing.
		if (blackImage == null) {
			blackImage = GameObject.Find ("BlackImage");
		}
		StartCoroutine (BlackScreenIntro ());
		if (Application.loadedLevel == 0) {
			logo = GameObject.Find ("LogoRightSide");
			menu = GameObject.Find("Menu");
			StartCoroutine (ShowAnimationForLogo ());
			StartCoroutine (ShowAnimationForStartMenu ());
		}
	}

	void Update () {
		if (blackImage == null) {
			blackImage = GameObject.Find ("BlackImage");
		}
	}

	public void OnRestart(){
		Time.timeScale = 1;
		StartCoroutine (ChangeScene(3));
	}

	public void OnStartGameClasic(){
		audioSource.Play ();
		PlayerPrefs.SetString ("Type", "Classic");
		StartCoroutine (ChangeScene(3));
	}
	public void OnStartGameArcade(){
		audioSource.Play ();
		PlayerPrefs.SetString ("Type", "Arcade");
		StartCoroutine (ChangeScene(3));
	}
	public void OnStartGameZen(){
		audioSource.Play ();
		PlayerPrefs.SetString ("Type", "Zen");
		StartCoroutine (ChangeScene(3));
	}

	public void OnOptionsPress(){
		StartCoroutine (ChangeScene(1));
	}
	public void BackOnMainMenu(){
		StartCoroutine (ChangeScene(0));
	} 
	public void OnPlayPress(){
		StartCoroutine (ChangeScene (2));
	}

	/// <summary>
	/// Resets the time scale so a scene left while paused does not start frozen. It disables the
	/// black image, makes it opaque, and loads the new scene after the frame ends.
	/// </summary>
	IEnumerator ChangeScene(int levelToLoad){
		Time.timeScale = 1;
		blackImage.GetComponent<Image> ().enabled = false;
		blackImage.GetComponent<Image> ().color = new Color (0, 0, 0, 1);
		yield return new WaitForEndOfFrame ();
		Application.LoadLevel (levelToLoad);
	}
	IEnumerator BlackScreenIntro(){
		blackImage.GetComponent<Image> ().enabled=false;
		blackImage.GetComponent<Image> ().enabled=false;
		yield return new WaitForEndOfFrame ();
	}
	/// <summary>
	/// Moves the logo down 40 units per frame while y is above 0, so it can overshoot: starting at
	/// 100, it stops at -20 after 3 frames.
	/// </summary>
	IEnumerator ShowAnimationForLogo(){
		while (logo.GetComponent<RectTransform> ().anchoredPosition.y>0) {
			logo.GetComponent<RectTransform>().anchoredPosition=new Vector2(logo.GetComponent<RectTransform> ().anchoredPosition.x,logo.GetComponent<RectTransform> ().anchoredPosition.y-40);
			yield return null;
		}
	}

	/// <summary>
	/// Moves the menu up 60 units per frame while y is below 0; starting at -150, it stops at 30
	/// after 3 frames.
	/// </summary>
	IEnumerator ShowAnimationForStartMenu(){
		while (menu.GetComponent<RectTransform> ().anchoredPosition.y<0) {
			menu.GetComponent<RectTransform> ().anchoredPosition=new Vector2(menu.GetComponent<RectTransform> ().anchoredPosition.x,menu.GetComponent<RectTransform> ().anchoredPosition.y+60);
			yield return new WaitForEndOfFrame ();
		}
	}
}
