using UnityEngine;
using System.Collections;

public class DisplayHighScores : MonoBehaviour {
	
	public string url = "http://scores.example/zombiesnowmen/ZombieSnowmenGetScores.php";
	public string tempBuff = "Null";

	IEnumerator Start(){
		Screen.lockCursor = false;
 
		WWW www = new WWW(url);
		yield return www;	// wait for response
		// The reply is read as comma-separated pairs starting at index 1: name at odd indexes,
		// score after it.
		tempBuff = www.text;

	}// fetch data

	void Update () {
	
	}// update
	
	void OnGUI(){
	int menuX,i;
	// set up a big style
	GUIStyle bigStyle = new GUIStyle();
	bigStyle.fontSize = 18;
	bigStyle.normal.textColor = Color.white;
	
	GUI.Label(new Rect(Screen.width/2-20, 50, 400, 20), "High Scores",bigStyle);

	 // Before the reply arrives the buffer is "Null", which splits into one entry, so both loops
	 // below are skipped.
	 string[] entries = tempBuff.Split(',');
	 int y = 80;
	 int listX = Screen.width/2-100;

	// populate database on splash page
	int nameIndex = 1;
	for(i=1;i<playerStuff.highscores.Length;i++){
		// Each pass reads the score at nameIndex+1, so nameIndex must stay two below the end; slot
		// 0 of highscores is never filled here.
		if(nameIndex<entries.Length){
		playerStuff.highscores[i] =  int.Parse(entries[nameIndex+1]);
	
		nameIndex+=2;
		}// if less then array length
	}// populate data

		// i+1 is read, so an odd entry count leaves the last name without a score.
		for(i=1;i<entries.Length;i+=2){
		GUI.Label(new Rect(listX, y, 300, 20), entries[i] + " : " + entries[i+1],bigStyle);
		y+=20;
		}// for
   
        menuX = Screen.width/2 - 70;
		if(GUI.Button(new Rect(menuX, 400, 160, 30), "Menu")){Application.LoadLevel("StartScreen");	}
	}// onGUI
                
        
}// class
