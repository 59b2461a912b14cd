/*
 * Fills the popup text once, in Start, with the current level and score, and does not refresh it
 * afterward.
 */
using UnityEngine;

public class PopUpNextLevel : MonoBehaviour {
	public TextMesh textInfo;
	
	// Use this for initialization
	void Start () {
	
		textInfo.text = "Level: " + GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>().level + "\nScore: " + GameObject.FindWithTag("ScoreManager").GetComponent<ScoreObject>().iScore;
		
	}
}
