/*
 * Spawns the bomb sprite once, at this object's position, when a "Sword" collider enters while a
 * touch is active.
 */
using UnityEngine;

public class ShowBombSmoke : MonoBehaviour {
	public GameObject bombSprite;
	bool instanciated;

	void OnTriggerEnter(Collider col){
		if(Input.touchCount > 0 && col.gameObject.tag.Equals("Sword") && !instanciated){
			// Set before instantiating so any later sword contact on this object spawns no second
			// sprite.
			instanciated = true;
			Instantiate(bombSprite, this.transform.localPosition, Quaternion.identity);
		}
	}
}
