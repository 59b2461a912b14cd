/*
 * Persists across scenes, carrying the level counter that NextLevel increments while loading the
 * next scene or wrapping to 01Breakfast.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public int level=1;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	public void NextLevel(){
		if (Application.loadedLevel != 5){
			Application.LoadLevel(Application.loadedLevel+1);
		}
		if (Application.loadedLevel ==5){
			Application.LoadLevel("01Breakfast");
		}

		level++;
	}
}
