using UnityEngine;

public class fireBallScript : MonoBehaviour {

	public Rigidbody newSnowMan;
	public GameObject snow;
	public GameObject snow2;
	
	void Start () {
	
	}
	
	void Update () {
	}

	 void OnCollisionEnter(Collision collision){
	 // Any hit on a snowman counts toward accuracy, even when the snowman survives.
	 if(collision.collider.tag == "snowman"){
      Destroy(gameObject);  
      playerStuff.hitCount++; // track successful hits
      
	  SnowManScript snowS = collision.collider.GetComponent<SnowManScript>();
	  
	  	// Assumes every object tagged "snowman" carries SnowManScript.
	  	snowS.hitPoints--;
         // has this snowman been damaged to the point of death?
		 if(snowS.hitPoints <= 0){
         Destroy(collision.gameObject); 

		// track number of snowmen
		playerStuff.numOfSnowMen--;
		 
		// smashed snow particles, make them airborne
		GameObject sideSplash = (GameObject)Instantiate(snow2, collision.collider.transform.position, collision.collider.transform.rotation);
		Destroy(sideSplash.gameObject, 5.0f);
		}

    	// do the first snow splash block
		GameObject boom = (GameObject)Instantiate(snow, collision.collider.transform.position, collision.collider.transform.rotation);
		Destroy(boom.gameObject, 2.0f);

		}// if it hit snowman

	}// on collision
	
}// class
