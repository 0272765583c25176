using UnityEngine;

public class SnowManScript : MonoBehaviour {
	
	public Transform start;				// where snowman starts from
	public Transform end;  				// the player the snowman moves toward
	
	public int hitPoints = 3; 			// how many hits to kill this baby
	public float smooth = 0.001f;

	void Start () {
	
	}
	
	void Update () {
	start = transform; 
	end = GameObject.FindGameObjectWithTag("Player").transform;
	
	// Moves one fifth of deltaTime of the remaining distance each frame, so snowmen slow as they
	// close in and speed depends on frame time.
	transform.position=Vector3.Lerp(start.position, end.position, Time.deltaTime / 5.0f);
	transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
    
	// A snowman that falls below ground is put back at a random x and z between 25 and 100, height
	// 3.
	if(	transform.position.y < 0){
			float x = Random.Range(25, 100);
			float z = Random.Range(25, 100);
			Vector3 spawnV = new Vector3(x,3,z);
			transform.position = spawnV;
		}// if they fall down, then spawn them again, somewhere
		

	} // Update
}// class
