/*
 * Creates snowmen from the assigned prefab; playerStuff calls the two-argument overload once per
 * snowman on clearing a level, passing the player's x and z.
 */
using UnityEngine;

public class SpawnSnowman : MonoBehaviour {


	public Rigidbody newSnowMan;
	public GameObject spawnParticles;
	
	void Start () {


	}
	
	void Update () {
	}

	public static void makeSnowMan (){

	}
	
	public void spawnSnowman(){
	   Vector3 clonePos = new Vector3(136.0f, 5.5f, 162.0f);
       Instantiate(newSnowMan, clonePos, transform.rotation);
	}// spawnSnowman

	public void spawnSnowman(float x, float z){
		x = x + Random.Range(-50,50);
		z = z + Random.Range(-50,50);
		float y = 3.5f;
		// Negative results become 1: x 20 offset by -45 gives -25, stored as 1.
		if(x<0)x=1;
		if(z<0)z=1;
	   Vector3 clonePos = new Vector3(x, y, z);
       Instantiate(newSnowMan, clonePos, transform.rotation);
       GameObject newParticleSys = (GameObject)Instantiate(spawnParticles, clonePos, transform.rotation);
       Destroy(newParticleSys.gameObject, 1.25f); 
       
	}// spawnSnowman

}// class
