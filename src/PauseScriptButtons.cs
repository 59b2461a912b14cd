/*
 * Runs the in-game pause menu: each left click is raycast, and the tag hit picks an action.
 * Pausing sets timeScale to 0, shows the pause screen, blocks hand taps through TapThings.canHit
 * and matches the music and sound buttons to the saved flags; Cancel undoes this. Retry and Menu
 * restore timeScale, destroy the score and level managers and load a scene. Continue hands over to
 * LevelManager.NextLevel.
 */
using UnityEngine;

public class PauseScriptButtons : MonoBehaviour {
	public bool pause;
	public GameObject ScreenPause;
	public int level;
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				
					// The pause flag lets Pause act only while the game is running and Cancel only
					// while it is paused, so repeated clicks don't run either one twice.
					if(hit.transform.tag.Equals("Pause") && !pause){
					
					Camera.main.GetComponent<TapThings>().canHit = false;
					
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					pause = true;
					// At timeScale 0, time-scaled movement and Invoke timers stop until the value
					// is set back to 1.
					Time.timeScale = 0;
					ScreenPause.SetActive(true);	
					
					if(PlayerPrefs.GetInt("Music") == 1){
						GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = true;
						GameObject.FindWithTag("ButMusic").renderer.enabled = false;
					}
					else{
						GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = false;
						GameObject.FindWithTag("ButMusic").renderer.enabled = true;
					}
					
					if(PlayerPrefs.GetInt("Sound") == 1){
						GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = true;
						GameObject.FindWithTag("ButSound").renderer.enabled = false;
					}
					else{
						GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = false;
						GameObject.FindWithTag("ButSound").renderer.enabled = true;
					}					
				}
				
					if(hit.transform.tag.Equals("Cancel") && pause){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					pause = false;
					Time.timeScale = 1;
					ScreenPause.SetActive(false);	
					
					// Invoke counts scaled time, so it is scheduled only after timeScale is back
					// to 1. Hand taps stay off for 0.05 s after this click.
					Invoke("TurnOnRaycastOfHands", 0.05f);
				}
				
					if(hit.transform.tag.Equals("Retry")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					hit.transform.renderer.enabled = false;
					pause = false;
					// timeScale carries over scene loads, so it must be reset first or the new
					// scene would start frozen.
					Time.timeScale = 1;
					//si va al mismo nivel no se destruye
					Destroy(GameObject.FindWithTag("ScoreManager"));
					Destroy(GameObject.FindWithTag("LevelManager"));
					GameObject.FindWithTag("Music").GetComponent<Music>().StartAudio();
					Application.LoadLevel("01Breakfast");	
				}
				
					if(hit.transform.tag.Equals("Menu")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					hit.transform.renderer.enabled = false;
					pause = false;
					Time.timeScale = 1;
					//si va al mismo nivel no se destruye
					Destroy(GameObject.FindWithTag("ScoreManager"));
					Destroy(GameObject.FindWithTag("LevelManager"));
					GameObject.FindWithTag("Music").GetComponent<Music>().StartAudio();
					Application.LoadLevel("Menu");	
				}
				
				if(hit.transform.tag.Equals("ButMusic")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					// The same PlayerPrefs key and toggle rule as the menu, so a change here shows
					// there too.
					if(PlayerPrefs.GetInt("Music") == 1){
						hit.transform.renderer.enabled = true;
						GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = false;
						PlayerPrefs.SetInt("Music",0);
					}	
					else{
						hit.transform.renderer.enabled = false;
						GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = true;
						PlayerPrefs.SetInt("Music",1);
					}	
				}
				
				if(hit.transform.tag.Equals("ButSound")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					if(PlayerPrefs.GetInt("Sound") == 1){
						hit.transform.renderer.enabled = true;
						GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = false;
						PlayerPrefs.SetInt("Sound",0);
					}	
					else{
						hit.transform.renderer.enabled = false;
						GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = true;
						PlayerPrefs.SetInt("Sound",1);
					}
				}
				
				// Neither pause nor timeScale is touched here. Moving on is left to
				// LevelManager.NextLevel.
				if(hit.transform.tag.Equals("Continue")){
					hit.transform.renderer.enabled = false;
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0);
					GameObject.FindWithTag("Music").GetComponent<Music>().StartAudio();
					GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().NextLevel();	
				}
			}
		}
	}
	
	/// <summary>
	/// Called only through Invoke by its name string, from the Cancel branch.
	/// </summary>
	void TurnOnRaycastOfHands (){
		Camera.main.GetComponent<TapThings>().canHit = true;
	}
}
