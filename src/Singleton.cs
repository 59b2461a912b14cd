using UnityEngine;

//Initialiser of singleton instantiation
public class Singleton : MonoBehaviour {
	
	public GameObject scoreManager;
	public GameObject levelManager;

	//Initialiser
	void Start () {
		// If there is no score manager, this object instantiates it
		if (GameObject.FindWithTag("ScoreManager") == null) {
			// The tag checks stop duplicates when a scene loads again, so the prefabs must carry
			// these tags.
			Instantiate (scoreManager);
		}
		// If there is no level manager, then this object instantiates it
		if (GameObject.FindWithTag("LevelManager") == null) {
			Instantiate (levelManager);
		}
	}
}
