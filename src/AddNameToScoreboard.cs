using UnityEngine;
using System.Collections;

public class AddNameToScoreboard : MonoBehaviour {
	
	/// <summary>
	/// Written when the request finishes; nothing in these files reads it back.
	/// </summary>
	public string tempBuff;			// we need to store returned buffer since we cannot access www from a callback
	public string stringToEdit = "Name";
	public string url = "http://scores.example/zombiesnowmen/AddZombieSnowmenScore.php";
	/// <summary>
	/// Read again in OnGUI and before each submit, so the shown and sent score follow
	/// playerStuff.finalScore.
	/// </summary>
	public float score = playerStuff.finalScore;

	void Start () {
		Screen.lockCursor = false;
	}
	
	void Update () {
	
	}
	
	void OnGUI(){
	GUIStyle bigStyle = new GUIStyle();
	bigStyle.fontSize = 20;
	bigStyle.normal.textColor = Color.white;

	// set variables with current gameState playerStuff 
	score = playerStuff.finalScore;
 
	// Offset of 70 puts the 120-wide labels roughly centred; the 200-wide field and button start
	// at the same x.
	int middle = Screen.width/2 - 70;
	GUI.Label(new Rect(middle, 60, 120, 20), "Enter Name ", bigStyle);
	GUI.Label(new Rect(middle, 100, 120, 20), "Score: " + Mathf.Round(score).ToString(),bigStyle);
	// The third argument caps the name at 25 characters.
	stringToEdit = GUI.TextField(new Rect(middle, 130, 200, 30), stringToEdit, 25);

	// start coroutine to add name to database
	if(GUI.Button(new Rect(middle, 170, 200, 30), "Submit")){ StartCoroutine(updateDatabase()); }
	// go to high scores
	if(GUI.Button(new Rect(middle, 500, 160, 30), "Done")){ Application.LoadLevel("DisplayHighScores"); }
}
 
IEnumerator updateDatabase()
{
	
	string PName = stringToEdit;
	score = playerStuff.finalScore;
	// The cast truncates toward zero, so 56.9 is sent as 56 while the label above shows the
	// rounded 57.
	int Score = (int)score; // convert score to int
	// The name is URL-escaped; the score is an integer so its digits need no escaping.
	string parameters = "?PName=" + WWW.EscapeURL(PName) + "&Score=" + Score.ToString();
	string requestUrl = url + parameters;

	WWW www = new WWW(requestUrl);
	yield return www;	// wait for response
	tempBuff = www.text;
	
	// now go to high scores after we have submitted our score
	Application.LoadLevel("DisplayHighScores");
	
}// updateDataBase

}// class
