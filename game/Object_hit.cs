using UnityEngine;
using System.Collections;

/// <summary>
/// Handles a blade hitting a falling object, scoring and effects, and costs a life when a fruit
/// falls below the screen; all game state is shared through PlayerPrefs keys.
/// </summary>
public class Object_hit : MonoBehaviour {

	public Sprite[] bonusSprites;
	public GameObject bonusTile;
	Component[] child;


	//PARTICLES
	public GameObject spain;
	public GameObject spray;
	public GameObject lightN;
	public GameObject[] splash;
	SpriteRenderer selectedSplashRender;
	public int fruitNo;
	bool combo3;
	bool combo4;
	bool combo5;


	//To avoid multiple instantiations and then errors when splashing
	bool instanciated;
	bool taken;

	AudioSource audioSource;

	public AudioClip slice;
	public AudioClip lostFruit;
	public AudioClip bombExplosion;
	public AudioClip coinPickup;

	public GameObject icon;
	//boolean to know if the fruit was lost
	bool lost = true; //Just to avoid destroy instantiate twice lol 

	Vector2 touch1;
	Vector2 touch2;

	int numberOfTouch = 1;
	float angleOfTouch;

	// Use this for initialization
	void Start () {
		touch1 = new Vector2(0,0);
		touch2 = new Vector2(0,0);
		audioSource = GetComponent<AudioSource>();
		audioSource.clip = slice;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount > 0)
		{
			// Samples alternate frames into touch1 and touch2, so the angle below spans the last
			// two sampled touch positions, not a single swipe delta.
			if(numberOfTouch == 1)
			{
				touch1 = Input.touches[0].position;
				numberOfTouch = 2;
			}
			else if(numberOfTouch == 2)
			{
				touch2 = Input.touches[0].position;
				numberOfTouch = 1;
			}
		}
		
		// Angle in degrees of the touch2 minus touch1 vector, used to rotate the slash light; for
		// a move from (0,0) to (10,10) it gives 45.
		angleOfTouch = Mathf.Atan2(touch2.y - touch1.y, touch2.x - touch1.x) * Mathf.Rad2Deg;

		// Combo flags are only set here, on exact counts of 3, 4 or 5; a count that jumps past a
		// value never sets that flag.
		if(PlayerPrefs.GetInt("Combo") == 3){
			combo3=true;
		}
		if(PlayerPrefs.GetInt("Combo") == 4){
			combo4=true;
		}
		if(PlayerPrefs.GetInt("Combo") == 5){
			combo5=true;
		}

		// The lost flag is cleared inside DestroyFruit, so this starts the coroutine only once
		// even though Update keeps running during its wait.
		if(this.transform.position.y < -10 && lost){
			StartCoroutine(DestroyFruit());
		}

	}

	void OnTriggerEnter(Collider col){
		
		//If it's a lost not taken fruit -> show a cross icon (X)
		if(!this.gameObject.name.Equals("clock(Clone)") && !this.gameObject.name.Equals("pre_coin(Clone)") && !this.gameObject.name.Equals("pre_smokeBomb(Clone)") &&  col.gameObject.tag.Equals("LostFruit")){
			GameObject ico = Instantiate(icon, this.transform.localPosition, Quaternion.identity) as GameObject;
			ico.transform.localPosition = new Vector3(this.transform.localPosition.x, -5.44f ,0);
		}

		//When fruit is taken
		if(Input.touchCount > 0 && col.gameObject.tag.Equals("Sword"))
		{
			//IF bomb is taken
			if(!instanciated){
				if(PlayerPrefs.GetString("Type").Equals("Arcade") && this.gameObject.tag.Equals("Bomb")){
					audioSource.clip = bombExplosion;
					audioSource.Play();
					PlayerPrefs.SetInt("Score", 0); //If its in arcade and hes taken the bomb he loses all his score.
					StartCoroutine(DestroyFruitWithSound());
				}

				if(PlayerPrefs.GetString("Type").Equals("Classic") && this.gameObject.tag.Equals("Bomb")){
					audioSource.clip = bombExplosion;
					audioSource.Play();
					StartCoroutine(DestroyFruitWithSound());
				}

				//Score stuff
				if(!this.gameObject.tag.Equals("Bomb")){
					// Every non-bomb hit adds the current multiplier, so a coin adds it twice:
					// once here and once after setting points to 2.
					PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (1 * (PlayerPrefs.GetInt("points")))));
				}
				if(this.gameObject.tag.Equals("Coin")){
					GameObject[] objs2 = GameObject.FindGameObjectsWithTag ("Bonus"); 
					foreach(GameObject ob in objs2) {
						Destroy(ob.gameObject);
					}

					// The coin sets the double-point multiplier before its own score is added, so
					// with points at 2 the coin gives 2 plus 2.
					PlayerPrefs.SetInt("points",2);
					GameObject tileComboBr2 = Instantiate(bonusTile, Vector3.zero, Quaternion.identity) as GameObject;
					tileComboBr2.GetComponent<SpriteRenderer>().sprite = bonusSprites[0];
					PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (1 * (PlayerPrefs.GetInt("points")))));
				}
				//Bonus/Maluses
				if(this.gameObject.tag.Equals("Clock") && !taken){
				
				GameObject[] objs = GameObject.FindGameObjectsWithTag ("Bonus"); 
				
				foreach(GameObject ob in objs) {
					Destroy(ob.gameObject);
				}
					
				GameObject tileComboBr = Instantiate(bonusTile, Vector3.zero, Quaternion.identity) as GameObject;
				if(this.gameObject.tag.Equals("Clock")){
					tileComboBr.GetComponent<SpriteRenderer>().sprite = bonusSprites[1];
				}

					//Extra Time
				PlayerPrefs.SetInt("ExtraTime",PlayerPrefs.GetInt("ExtraTime") + 10);
				StartCoroutine(DestroyFruitWithSound());
			}
				//Combo stuff
				if(combo3)
				{
					PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (6 * (PlayerPrefs.GetInt("points")))));
					combo3 = false;
				}
				else if (combo4){
					PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (8 * (PlayerPrefs.GetInt("points")))));
					combo4 = false;
				}
				if(combo5){
					PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + (10 * (PlayerPrefs.GetInt("points")))));
					combo5 = false;
				}
			
			}

		
			// Freezes the whole object so only the child slices move after the cut.
			GetComponent<Rigidbody> ().isKinematic = true;

			//Set the trigger to true once sliced
			GetComponent<BoxCollider>().isTrigger = true;

			//Instanciate them once since the reference is there somewhere !!
			if(!instanciated){
				Instantiate(spain, this.transform.localPosition, Quaternion.identity);
				Instantiate(lightN, this.transform.localPosition, Quaternion.Euler(new Vector3(0,0,angleOfTouch)));
				Instantiate(spray, this.transform.localPosition, Quaternion.identity);
				if(fruitNo != 0){
					// Picks one of the first five splash prefabs, so splash needs at least five
					// entries.
					int randomSplash = Random.Range(0,5); //split it into 5 3 red, 1 big and 1 medium
					GameObject selectedSplash = splash[randomSplash];
					// This recolours the prefab asset itself, so the colour carries over to later
					// spawns of the same splash.
					selectedSplashRender = selectedSplash.GetComponent<SpriteRenderer>();
					switch(fruitNo){
						case 1 : selectedSplashRender.color = new Color(0, 1, 0, 0.5f); //Green //Melon
						break;
						case 2 :selectedSplashRender.color = new Color(1, 0, 0, 0.5f); //Red //Tomato
						break;
						case 3 : selectedSplashRender.color = new Color(1, 0.92f, 0.16f, 0.5f); //yellow //Pineapple
						break;
						case 4 : selectedSplashRender.color = new Color(0.8f, 0.8f, 0.8f, 0.5f);//white-ish //Coconut
						break;
						case 5 : selectedSplashRender.color = new Color(0.5f, 0.3f, 0.5f, 0.5f);//violet-ish //Eggplant
						break;
						case 6 : selectedSplashRender.color = new Color(1, 0.8f, 0.1f, 0.5f);//orange-ish //Orange
						break;
						case 7 : selectedSplashRender.color = new Color(1, 0.92f, 0.16f, 0.5f); //yellow //Pineapple
						break;
						case 8 : selectedSplashRender.color = new Color(0.95f, 0.5f, 0.2f, 0.5f); //pinklike //Pink pineapple
						break;
						case 9 : selectedSplashRender.color = new Color(1, 0.6f, 0, 0.5f); //Mandarine orange //Mandarine
						break;
						case 10 : selectedSplashRender.color = new Color(1, 0.92f, 0.16f, 0.5f);//yellow //Banana
						break;
						case 11 : selectedSplashRender.color = new Color(1, 0, 0, 0.5f);//red
						break;
						default : selectedSplashRender.color = new Color(1, 0, 0, 0.5f);
						break;
					}
					Instantiate(selectedSplash, this.transform.localPosition, Quaternion.identity);
				}
				// Set before the combo counter so repeated triggers cannot count the same fruit
				// twice.
				instanciated = true;
				//ComboCounter
				if (!this.gameObject.tag.Equals("Bomb") && !this.gameObject.tag.Equals("Coin") && !this.gameObject.tag.Equals("Clock")){
					PlayerPrefs.SetInt("Combo", (PlayerPrefs.GetInt("Combo") + 1));
				}
				if(!this.gameObject.tag.Equals("Bomb")){
					audioSource.clip = slice;
					audioSource.Play();
				}

			}


			// The result includes this object's own transform at index 0, which is why the loop
			// starts at 1 and every child must have a Rigidbody and MeshCollider.
			child = this.gameObject.GetComponentsInChildren<Transform>();


			if(!this.gameObject.tag.Equals("Bomb") && !this.gameObject.tag.Equals("Clock")){
				int force = 150;
				
				for(int i = 1; i < child.Length;i++)
				{
					child[i].GetComponent<Rigidbody>().isKinematic = false;	
					child[i].GetComponent<MeshCollider>().isTrigger = false;
					// Adds a downward push of 3 units to each slice's current velocity.
					child[i].GetComponent<Rigidbody>().velocity = new Vector2(child[i].GetComponent<Rigidbody>().velocity.x,child[i].GetComponent<Rigidbody>().velocity.y-3);
					
					if(i == 1)
					{
					//First Slice
					child[1].GetComponent<Rigidbody>().AddRelativeForce(Random.Range(0, force*2), Random.Range(-force/2, force/2),0);
					child[1].GetComponent<Rigidbody>().AddTorque(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force));
					
					if(child.Length > 2)
					{
						//Second Slice
						child[2].GetComponent<Rigidbody>().AddTorque(Random.Range(-force, force), Random.Range(-force, force), Random.Range(-force, force));
						child[2].GetComponent<Rigidbody>().AddRelativeForce(Random.Range(-force*2,0), Random.Range(-force/2, force/2),0);
					}
					}
					// Also started once per child; the first finished coroutine destroys the
					// object.
					StartCoroutine(AutoDestruction());
				}

				// Range upper bound is exclusive, so this hits one value in 200.
				if(Random.Range(0, 200) == 1) //1/200 chance to spawn bonus each cut !
				{
					//Since one fruit is alive at a time, we can just look for any tile that exist and spawn a new one
					GameObject[] objs = GameObject.FindGameObjectsWithTag ("Bonus"); 
				
					foreach(GameObject ob in objs) {
						Destroy(ob.gameObject);
					}
					
					GameObject tileComboBr = Instantiate(bonusTile, Vector3.zero, Quaternion.identity) as GameObject;
					tileComboBr.GetComponent<SpriteRenderer>().sprite = bonusSprites[2];
				
					//Combo Score 10 pts
					PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score") + (10 * (PlayerPrefs.GetInt("points")))));
				
				}
			}

			//Coin pickup sound
			if(this.gameObject.tag.Equals("Coin") && !taken)
				{
					audioSource.clip = coinPickup;
					audioSource.Play();
					StartCoroutine(DestroyFruitWithSound());
				}
		}
	}
	
	IEnumerator AutoDestruction (){

		yield return new WaitForSeconds (2);
		
		Destroy(gameObject);
		
	}

	IEnumerator DestroyFruit(){
		lost = false;
		
		if(PlayerPrefs.GetString("Type").Equals("Classic")  && this.gameObject.tag.Equals("Fruit")){
			PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
		}
		audioSource.clip = lostFruit;
		audioSource.Play();
		yield return new WaitForSeconds (1.5f);
		
		Destroy(gameObject);	
	}

	IEnumerator DestroyFruitWithSound(){
		//The noise makes the fruit immortal during 0.3s in other words, you can really cancel the effect.
		taken = true;
		yield return new WaitForSeconds (0.3f);
		
		Destroy(gameObject);	
	}

}
