/*
 * Sets up the Classic, Arcade or Zen mode stored under Type, then draws the timer or lives and the
 * score with digit sprites each frame. Start seeds Time and Score and clears ExtraTime. Update
 * recomputes the seconds left from level time plus ExtraTime and stores the result under Time,
 * where other scripts read it. It then splits each value into ones, tens and hundreds digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeOrLives : MonoBehaviour {

	public Sprite time;
	public Sprite lives;

	public GameObject firstNr;
	public GameObject secondNr;

	public GameObject score1;
	public GameObject score2;
	public GameObject score3;

	public Sprite[] numbers;

	int timeInt;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("ExtraTime", 0);
		if(PlayerPrefs.GetString("Type").Equals("Classic"))
			GetComponent<Image> ().sprite = lives;

		if (PlayerPrefs.GetString ("Type").Equals ("Arcade")) {
			timeInt = 60;
			PlayerPrefs.SetInt ("Time", timeInt);
			PlayerPrefs.SetInt ("Score", 0);
		}
		if (PlayerPrefs.GetString ("Type").Equals ("Zen")) {
			timeInt = 90;
			PlayerPrefs.SetInt ("Time", timeInt);
			PlayerPrefs.SetInt ("Score", 0);
		}

	}

	// Update is called once per frame
	void Update () {

		// Adopts a stored Time more than five above the local value; Arcade and Zen recompute
		// timeInt just after, so only Classic writes the adopted value back.
		if (PlayerPrefs.GetInt ("Time") > timeInt + 5) {
			timeInt = PlayerPrefs.GetInt ("Time");
		}

		if(PlayerPrefs.GetString("Type").Equals("Classic")) {
			firstNr.SetActive (false);
			// Lives indexes numbers directly, so it must stay a valid index of that array.
			secondNr.GetComponent<Image> ().sprite = numbers [PlayerPrefs.GetInt ("Lives")];
		}

		if(PlayerPrefs.GetString("Type").Equals("Arcade")) {
			// Whole seconds left: at 12.7 seconds since load with 3 extra, 60 - 12 + 3 = 51, shown
			// as 1 in firstNr and 5 in secondNr.
			timeInt = 60 - (int)Time.timeSinceLevelLoad + PlayerPrefs.GetInt ("ExtraTime");
			if(timeInt < 10) {
				firstNr.GetComponent<Image> ().sprite = numbers [timeInt % 10];
				secondNr.SetActive (false);
			}
			else {
				firstNr.GetComponent<Image> ().sprite = numbers [timeInt % 10];
				secondNr.SetActive (true);
				secondNr.GetComponent<Image> ().sprite = numbers [timeInt / 10];
			}

			if(timeInt == 0) {
				firstNr.GetComponent<Image> ().sprite = numbers [0];
			}
		}

		if(PlayerPrefs.GetString("Type").Equals("Zen")) {
			timeInt = 90 - (int)Time.timeSinceLevelLoad + PlayerPrefs.GetInt ("ExtraTime");
			if(timeInt == 0) {
				firstNr.GetComponent<Image> ().sprite = numbers [0];
			}
			else if (timeInt < 10 && timeInt > 0) {
				firstNr.GetComponent<Image> ().sprite = numbers [timeInt % 10];
				secondNr.SetActive (false);
			}
			else if(timeInt > 0) {
				firstNr.GetComponent<Image> ().sprite = numbers [timeInt % 10];
				secondNr.GetComponent<Image> ().sprite = numbers [timeInt / 10];
			}
		}

		PlayerPrefs.SetInt ("Time", timeInt);
			
		if (PlayerPrefs.GetInt ("Score") < 10) {
			score1.SetActive (true);
			score1.GetComponent<Image> ().sprite = numbers [PlayerPrefs.GetInt ("Score")];
			score2.SetActive (false);
			score3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Score") >= 10 && PlayerPrefs.GetInt ("Score") < 100) {
			score1.SetActive (true);
			score2.SetActive (true);
			score1.GetComponent<Image> ().sprite = numbers [PlayerPrefs.GetInt ("Score") % 10];
			score2.GetComponent<Image> ().sprite = numbers [PlayerPrefs.GetInt ("Score") / 10];
			score3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Score") >= 100) {
			score1.SetActive (true);
			score2.SetActive (true);
			score3.SetActive (true);
			score1.GetComponent<Image> ().sprite = numbers [PlayerPrefs.GetInt ("Score") % 10];
			// score1 shows the ones, score2 the tens and score3 the hundreds; 254 shows 4, 5 and
			// 2, and the final % 10 also shows 1254 as 2, 5, 4.
			score2.GetComponent<Image> ().sprite = numbers [(PlayerPrefs.GetInt ("Score") / 10) % 10];
			score3.GetComponent<Image> ().sprite = numbers [(PlayerPrefs.GetInt ("Score") / 100) % 10];
		}
	}
}
