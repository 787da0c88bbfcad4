/*
 * Handles in-game pause, resume, restart and quit, and ends the round. Classic ends when Lives in
 * PlayerPrefs reaches zero; Arcade and Zen end when Time does. Ending sets the time scale to zero,
 * shows quitOptions and hides the pause button. Restart resets score and lives in place and clears
 * every Fruit, Bomb and Coin object.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public GameObject pauseOptions;
	public GameObject quitOptions;
	private Animator anim;
	public GameObject pauseButton;

	void Start () {
		anim = pauseOptions.transform.FindChild ("PausePanel").GetComponent<Animator>();
		// Only Classic resets Score and Lives on start; the other modes keep their stored values.
		if (PlayerPrefs.GetString ("Type").Equals ("Classic")) {
			PlayerPrefs.SetInt ("Score", 0);
			PlayerPrefs.SetInt ("Lives", 3);
		}
	}

	void Update () {
		// The quitOptions activeInHierarchy check makes the end-of-round step run once rather than
		// every frame.
		if (PlayerPrefs.GetString ("Type").Equals ("Classic") && PlayerPrefs.GetInt ("Lives") <= 0 && quitOptions.activeInHierarchy == false) {
			Time.timeScale=0;
			quitOptions.SetActive(true);
			pauseButton.SetActive(false);
		}
		if (PlayerPrefs.GetString ("Type").Equals ("Arcade") || PlayerPrefs.GetString ("Type").Equals ("Zen")) {
			if (PlayerPrefs.GetInt ("Time") <= 0 && quitOptions.activeInHierarchy == false) {
				Time.timeScale=0;
				quitOptions.SetActive(true);
				pauseButton.SetActive(false);
			}		
		}
	}

	public void OnPausePressed(){
		// Does nothing if time is already stopped, whether by an earlier pause or by the round
		// ending.
		if (Time.timeScale != 0) {
			anim.SetTrigger ("Pause");
			Time.timeScale = 0;
			pauseOptions.SetActive (true);
		}
	}
		
	public void OnResume(){
		StartCoroutine(PlayAnimationInRevers());
	}

	public void OnRestart(){
		PlayerPrefs.SetInt ("Lives", 3);
		PlayerPrefs.SetInt ("Score", 0);

		// Objects are found by tag, so anything spawned without one of these three tags survives a
		// restart.
		GameObject[] fruitToDestroy=GameObject.FindGameObjectsWithTag("Fruit");
		foreach(GameObject fruit in fruitToDestroy){
			Destroy(fruit);
		}
		
		GameObject[] bombToDestroy=GameObject.FindGameObjectsWithTag("Bomb");
		foreach(GameObject bomb in bombToDestroy){
			Destroy(bomb);
		}

		GameObject[] coinToDestroy=GameObject.FindGameObjectsWithTag("Coin");
		foreach(GameObject coin in coinToDestroy){
			Destroy(coin);
		}

		anim.SetTrigger ("Resume");
		Time.timeScale = 1;
		pauseOptions.SetActive (false);
	}
	/// <summary>
	/// Loads scene index 0.
	/// </summary>
	public void OnQuit(){
		Application.LoadLevel (0);
	}

	/// <summary>
	/// The time scale returns to one before the wait, because WaitForSeconds uses scaled time and
	/// would never finish at zero. The panel hides after 0.8 seconds.
	/// </summary>
	IEnumerator PlayAnimationInRevers(){
		anim.SetTrigger ("Revers");
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.8f);
		pauseOptions.SetActive (false);
	}
}
