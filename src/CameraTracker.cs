using UnityEngine;

public class CameraTracker : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	// get the players position, keep 13 above;
	Vector3 tempV = GameObject.FindGameObjectWithTag("Player").transform.position;
	// The camera sits 13 units straight above the player and does not rotate here.
	tempV.y += 13;
	transform.position = tempV;
	}
}
