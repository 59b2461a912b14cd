/*
 * Shows the three saved top scores from PlayerPrefs in a text mesh once, at start.
 */
using UnityEngine;

public class TopScore : MonoBehaviour {

	public TextMesh level;
	public TextMesh score;

	// Use this for initialization
	void Start () {

		// A key that was never saved reads as 0.
		score.text = ("Top Score:\n" + "1: " + (PlayerPrefs.GetInt("Score1")).ToString()+"\n2: " +(PlayerPrefs.GetInt("Score2")).ToString() +"\n3: " +(PlayerPrefs.GetInt("Score3")).ToString()); 
	}
}
