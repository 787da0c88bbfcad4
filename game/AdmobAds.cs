/*
 * Shows a bottom banner ad that a coroutine creates, loads and then shows. When the game pauses
 * through a zero time scale, the banner is hidden and destroyed, and it is rebuilt once the scale
 * returns to one. The showAd flag keeps each switch from repeating every frame.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class AdmobAds : MonoBehaviour {
	private BannerView bannerView;
	private AdRequest request;
	private string admobId = "ca-app-pub-0000000000000000/0000000000";
	private bool showAd = true;

	IEnumerator waitForAd() {
		bannerView = new BannerView (admobId, AdSize.Banner, AdPosition.Bottom);
		request = new AdRequest.Builder().Build();
		// These waits use scaled time, so they only advance while the time scale is not zero.
		yield return new WaitForSeconds (0.5f); 
	bannerView.LoadAd (request);
		yield return new WaitForSeconds (1.5f);
		bannerView.Show ();
	}

	void Start () {
		StartCoroutine (waitForAd());
	}

	void Update () {
		if (Time.timeScale == 0 && showAd) {
			showAd = false;
			bannerView.Hide();
			bannerView.Destroy();
		}
		
		if (Time.timeScale == 1 && !showAd) {
			showAd = true;
			StartCoroutine (waitForAd());
		}
	}

	void OnDestroy () {
		bannerView.Destroy ();
	}
}
