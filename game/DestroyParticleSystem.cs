/*
 * On start, scales a spawned effect to 2, or to 4 for two named clones, and destroys it 0.6
 * seconds later.
 */
using UnityEngine;

public class DestroyParticleSystem : MonoBehaviour {
	void Start () {
		if (!this.gameObject.name.Equals ("pre_ineapple(Clone)") && !this.gameObject.name.Equals ("pre_pepene(Clone)")) {
			this.gameObject.transform.localScale=new Vector3(2,2,2);
		} else {
			this.gameObject.transform.localScale=new Vector3(4,4,4);}
	}
	
	void Update () {
		Destroy (this.gameObject, 0.6f);
	}
}
