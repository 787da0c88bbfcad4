/*
 * Removes its object at once when the game is paused; otherwise after 0.3 seconds, or after 1
 * second for bonus tile and icon clones.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	void Start () {
	}

	void Update () {
		if (Time.timeScale == 0) {
			Destroy(this.gameObject);
		}

		if (!this.gameObject.name.Equals ("BonusTile(Clone)") && !this.gameObject.name.Equals ("IconGo(Clone)")) {
			Destroy (this.gameObject, 0.3f);		
		} else {
			Destroy(this.gameObject,1f);}
	}
}
