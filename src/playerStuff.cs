using UnityEngine;

// data container for setting and retrieving variables on the player
// important game state elements are stored here
public class playerStuff : MonoBehaviour {

		public static float temperature = 36;
		public static int level = 1;		// players level
		public static int numOfSnowMen = 1; // determines when the level is won
		public static float shotCount = 0;	// how many times have I tried to shoot it? :)
		public static float shotAccuracy = 1f; // (hitCount/ShotCount)
		public static float hitCount = 0;	// how many hits? :)
		public static float finalScore = 0;
		public static bool alive = true; // set to false on game over
		public static int[] highscores = new int[10]; // scores loaded from the high score table

		void Start () {
		// reset the player vars or touching the game would keep the last state
		temperature = 36;
		level = 1;	
		numOfSnowMen = 1;	
		shotCount = 0;
		shotAccuracy = 1f;	
		hitCount = 0;	
		finalScore = 0;	
		alive = true; 
		}// start
	

	void Update () {
		// update calculations
		finalScore = hitCount * shotAccuracy; 
		
		if(numOfSnowMen<=0){
			 level++;
			 // Level n spawns n snowmen; level 2 spawns 2.
			 numOfSnowMen = level;
			// find item one world space : world spawnPoint, send the level to spawnSnowman
		  		SpawnSnowman spawner = GameObject.Find("SpawnPoint").GetComponent<SpawnSnowman>();
		  	for(int i=0;i<numOfSnowMen;i++){
				Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.localPosition;
				spawner.spawnSnowman(playerPosition.x, playerPosition.z); 
			}// for each snowman, spawn it near the player
		}// if no snowmen left

		if(shotCount>0){
		 // Stored as a percentage, so 3 hits from 4 shots gives 75 and a score of 3 * 75 = 225.
		 shotAccuracy = ((hitCount/shotCount)*100);
		}// if shots taken

		// keep getting colder if touching a snowman
		if(temperature <= 0){
			// Update keeps running until the level load completes, so this may be called on
			// several frames.
			gameOver();
		}// cold? die?
			
		if(this.transform.position.y < -2)
		gameOver(); // did we fall off the world? you suck.

		} // update
    
    
    private void gameOver(){ 
		finalScore = hitCount * shotAccuracy; 
		
		// if score is in top ten, go to an enter player name to high scores screen
    	if(finalScore > highscores[9]){
        	Application.LoadLevel("AddNameToScoreBoard");
		}// if score is high enough to make highscores, then enter your name
    	else{ Application.LoadLevel("DisplayHighScores"); }
    }// gameOver
    
	void OnCollisionEnter(Collision collision){
		// get colder on touching snowman
		if(collision.collider.tag == "snowman"){
			// Contact costs 0.25 at once, then 1 per physics step while it lasts, so from 36 the
			// player lasts about 36 steps of steady contact.
			temperature-=0.25f;
		}// if snowman
	}// when does touching temperature lower happen
	   

	void OnCollisionStay(Collision collision){
		 if(collision.collider.tag == "snowman"){
			temperature--;
		}// if snowman
	}// snowman sapping the heat

}// class
