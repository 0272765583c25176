using UnityEngine;

public class ShootFireBall : MonoBehaviour {

	public Rigidbody fireBall;			// the fireball prefab
	public float speed = 20f;

	void Update () {
		// left mouse button: send a fireball the way the player faces
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Rigidbody shot = Instantiate(fireBall, transform.position + transform.forward * 2, transform.rotation) as Rigidbody;
			shot.velocity = transform.forward * speed;
			playerStuff.shotCount++; // track shots taken
		}// if fired
	}// Update

}// class
