/*
 * Shows the end-of-game screen from the static counters in playerStuff, recomputing the final
 * score on every GUI pass; Escape quits the application and the button loads the start screen.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public GUIStyle textStyle;

	void Start () {
		Screen.lockCursor = false;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			{ Application.Quit(); }
		
	}// Update
	
	void OnGUI(){
	
	GUI.Label(new Rect(Screen.width/2-120, 20, 200, 30), "Game Over!", textStyle);
	GUI.Label(new Rect(Screen.width/2-150, 60, 200, 30), "Attack of the Relentless Snowmen", textStyle);
	
	GUI.Label(new Rect(100, 140, 100, 30), "Level: " + playerStuff.level, textStyle);
	GUI.Label(new Rect(100, 170, 100, 30), "Shot Count: " + playerStuff.shotCount, textStyle);
	GUI.Label(new Rect(100, 200, 100, 30), "Hit Count: " + playerStuff.hitCount, textStyle);
	GUI.Label(new Rect(100, 230, 150, 30), "Accuracy: " + Mathf.Round(playerStuff.shotAccuracy), textStyle);
	// Accuracy is a percentage set by playerStuff, so 8 hits at 50 accuracy give a score of 400.
	playerStuff.finalScore = playerStuff.hitCount * playerStuff.shotAccuracy; 
	GUI.Label(new Rect(100, 270, 150, 30), "FINAL SCORE: " + Mathf.Round(playerStuff.finalScore), textStyle);

	if(GUI.Button(new Rect(Screen.width/2-120, 270, 200, 50), "Click to Play")){Application.LoadLevel("StartScreen");	}
	}// onGUI

}// class
