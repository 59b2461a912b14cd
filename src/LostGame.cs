/*
 * Shows the final score and inserts it into the three stored top scores.
 */
using UnityEngine;

public class LostGame : MonoBehaviour {

	public TextMesh textLevel;
	public TextMesh textFinalScore;
	public TextMesh newTopScore;

	// Use this for initialization
	void Start () {
		int playerScore = GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreObject>().iScore;
		textFinalScore.text="Final Score: "+playerScore;

		// Example: with stored scores 500, 300 and 100, a score of 400 skips this branch, moves
		// 300 down to Score3 and stores 400 as Score2.
		if(playerScore>PlayerPrefs.GetInt("Score1")){
			newTopScore.renderer.enabled=true;
			int antScore1=PlayerPrefs.GetInt("Score1");
			int antScore2=PlayerPrefs.GetInt("Score2");
			PlayerPrefs.SetInt("Score3",antScore2);
			PlayerPrefs.SetInt("Score2",antScore1);
			PlayerPrefs.SetInt("Score1",playerScore);

		}

		else if(playerScore>PlayerPrefs.GetInt("Score2")){
			int antScore2=PlayerPrefs.GetInt("Score2");
			PlayerPrefs.SetInt("Score3",antScore2);
			PlayerPrefs.SetInt("Score2",playerScore);
			
		}
		else if(playerScore>PlayerPrefs.GetInt("Score3")){
			PlayerPrefs.SetInt("Score3",playerScore);
		}
	}



}
