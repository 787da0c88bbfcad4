/*
 * While time runs at normal scale, moves the sword to where a camera ray toward the mouse, or the
 * first touch if any exists, hits colliders tagged "screen".
 */
using UnityEngine;

public class GameSword : MonoBehaviour {
	private Ray raycast;
	private RaycastHit hit;
	private RaycastHit[] hits;
	public GameObject sword;
	

	void Start () {
		
	}
	
	void Update () {

		if (Time.timeScale == 1) {


			raycast = Camera.main.ScreenPointToRay (Input.mousePosition);


			if (Input.touchCount > 0) {
				raycast = Camera.main.ScreenPointToRay (Input.touches [0].position);
			}
			
			// The ray starts at the camera and uses only the direction of the screen-point ray,
			// reaching up to 500 units. When several "screen" hits occur, the last one in the
			// array wins.
			hits=Physics.RaycastAll(Camera.main.transform.position, raycast.direction, 500);
			
			for (int i=0; i<hits.Length; i++) {
				hit=hits[i];
				
				if(hit.collider.tag=="screen" ){
					
					sword.transform.position=hit.point;
					
				}
			}
			
			
			Debug.DrawRay(Camera.main.transform.position, raycast.direction, new Color (255, 0, 0, 255));
		}
	}
}
