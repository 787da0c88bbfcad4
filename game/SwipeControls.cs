/*
 * Plays a sound on each fresh touch and, on a repeating timer, shows a bonus tile chosen by the
 * stored combo count. A fresh touch starts a coroutine that records the start position and blocks
 * re-entry for 0.238 seconds. Moving the finger past a small distance clears started, so a later
 * touch can fire again. A self-restarting coroutine checks the combo every 0.7 seconds, then
 * writes zero under the Combo key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwipeControls : MonoBehaviour {

	public GameObject bonusTile;
	public Sprite[] bonusSprites;

	private Vector2 startPos;
	private float minSwipeDistY = 0.1f;
	private float minSwipeDistX = 0.5f;
	/// <summary>
	/// started stays true from a fresh touch until the finger moves past a threshold; running stays
	/// true during the 0.238 second coroutine; Update starts again only when both are false.
	/// </summary>
	private bool started;
	private bool running;
	private float time = 0.7f;

	public AudioClip missed;

	public AudioClip comboSound;

	AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		StartCoroutine(ResetCombos(time));
	}

	IEnumerator ResetCombos(float time) {
		yield return new WaitForSeconds(time);
		combo ();
		PlayerPrefs.SetFloat ("Combo", 0);
		StartCoroutine(ResetCombos(time));
	}

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0 && started == false && running == false) {
			running = true;
			StartCoroutine (CheckIfNotMovingMouseFinger ());
		}
			
		if (Input.touchCount > 0) {
			Debug.Log ("Touch now !");

			Touch touch = Input.touches [0];

			//Below, mentions ...magnitude - that indicates the length of a vector... as in Distance formula
			float SwipeDistVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
			// touch.position is in screen pixels, so 0.1 clears started on almost any vertical
			// movement, such as y going from 300 to 300.2; both directions do the same.
			if (SwipeDistVertical > minSwipeDistY) {
				float swipeValue = Mathf.Sign (touch.position.y - startPos.y);
				if (swipeValue > 0) { //up swipe
					started = false;
				} else if (swipeValue < 0)//down swipe
				{
					started = false;
				}
			}

			float SwipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
			if (SwipeDistHorizontal > minSwipeDistX) {
				float swipeValue = Mathf.Sign (touch.position.x - startPos.x);
				if (swipeValue > 0) { //right swipe
					started = false;
				} else if (swipeValue < 0)//left swipe
				{
					started = false;
				}
			}

		}
	}

	void combo() {
		if (PlayerPrefs.GetInt ("Combo") >= 3 && PlayerPrefs.GetInt("Combo") <= 5) {
			audioSource.clip = comboSound;
			audioSource.Play ();
			
			GameObject pointsTile2 = Instantiate (bonusTile, Vector3.zero, Quaternion.identity) as GameObject;
			// Combo 3, 4 or 5 selects index 0, 1 or 2, so bonusSprites needs at least three
			// entries.
			pointsTile2.GetComponent<SpriteRenderer> ().sprite = bonusSprites [PlayerPrefs.GetInt ("Combo") - 3];
		}
	}

	IEnumerator CheckIfNotMovingMouseFinger(){
		started = true;
		startPos = Input.touches [0].position;
		SliceSound ();

		yield return new WaitForSeconds (0.238f);
		running = false;
	}


	public void SliceSound(){
		audioSource.clip = missed;
		audioSource.Play ();
	}
}
