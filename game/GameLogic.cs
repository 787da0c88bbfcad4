/*
 * Launches a random object from obj upward from this spawner. After at least a second since the
 * last launch, each frame has a 1 in 70 chance to fire. The game mode, stored as Type in
 * PlayerPrefs, remaps some indices, and the spawner's name picks the horizontal force range. Each
 * launch plays the inst clip.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {
	public GameObject[] obj;
	private GameObject objCopy;
	private Vector3 upVector;
	private float nt, bt;
	private AudioSource audioSource;
	public AudioClip inst;


	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.clip = inst;
		nt = Time.time;
		bt = nt;
	}
	
	void Update () {
		nt = Time.time;
		// bt is the time of the last launch and is only reset when a launch happens, so the
		// waiting frames keep rolling.
		if (nt - bt >= 1) {
			int i=Random.Range(0,70);
			if(i==1){
			bt = nt;
			int rnd = Random.Range (0, obj.Length);
			// Indices 12, 13 and 4 survive only 1 roll in 10; otherwise they drop to the previous
			// entry (13 becomes 12) with no recheck.
			if(rnd==12 || rnd==13 || rnd==4){
				if(Random.Range(0,10)!=1){
					rnd--;
				}
			}
			// Zen replaces the second-to-last entry with the one before it; Classic and Zen move
			// the last entry back three places.
			if(PlayerPrefs.GetString("Type").Equals("Zen") && rnd==obj.Length-2){
					rnd--;
			}
			if(PlayerPrefs.GetString("Type").Equals("Classic") || PlayerPrefs.GetString("Type").Equals("Zen")){
				if(rnd==obj.Length-1 ){
					rnd=rnd-3;
				}
			}
			

			// x comes from this spawner's local position, while y and z come from its parent's
			// world position.
			objCopy = Instantiate (obj [rnd], new Vector3 (transform.localPosition.x, transform.parent.transform.position.y, transform.parent.transform.position.z), Quaternion.identity) as GameObject; 
			audioSource.Play();
			// The body is made non-kinematic so the force and torque below move it.
			objCopy.GetComponent<Rigidbody> ().isKinematic = false;

			// Spawner "1" leans right (15 to 160), "2" spans both ways, and any other leans left
			// (-160 to 15).
			if (this.gameObject.name.Equals ("1")) {
				upVector.x = Random.Range (15f, 160f);
			} else if (this.gameObject.name.Equals ("2")) {
				upVector.x = Random.Range (-160f, 160f);
			} else {
				upVector.x = Random.Range (-160f, 15f);
			}

			upVector.y = Random.Range (500f, 750f);
			objCopy.GetComponent<Rigidbody> ().AddForce (upVector);
			objCopy.GetComponent<Rigidbody> ().AddTorque (Random.Range (-100f, 100f), Random.Range (-100f, 100f), Random.Range (-100f, 100f));
			}
			nt = Time.time;
		}
	}
}
