/*
 * Drives the main menu. Start can reset saved preferences, makes sure a music object and a sound
 * object exist, and applies the saved mute flags to them. Update casts a ray for each left click,
 * and the tag of the object hit picks one action: open or close the exit popup, the settings
 * screen, the tutorial or the top-score popup, load a scene, or toggle music or sound. Opening an
 * overlay turns off the colliders of the buttons under it, and the matching close action turns
 * them back on, so each pair must stay in step. A static flag records that Credits was opened, and
 * the next Start reads it and reopens the settings screen.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {

	public GameObject ScreenSettings;
	public GameObject ScreenTutorial;
	public GameObject ButtonPlay;
	public GameObject ButtonRanking;
	public GameObject ButtonSettings;
	public GameObject ButtonCredits;
	public GameObject musicGO;
	public GameObject soundGO;
	public GameObject popUpExitGame;
	private GameObject popUpExitGameGO;
	public GameObject popUpTopScore;
	private GameObject popUpTopScoreGO;
	/// <summary>
	/// When set, Start writes 0 to all six saved keys: the three scores, the tutorial flag and both
	/// mute flags, so music and sound come back on.
	/// </summary>
	public bool restartAll;
	/// <summary>
	/// Static, so it survives loading the Credits scene. The Credits click sets it, and the next
	/// Start that reads it clears it.
	/// </summary>
	private static bool enteredCredits;
	/// <summary>
	/// Stops repeated Escape presses from stacking exit popups. Only the ButTimer click clears it.
	/// </summary>
	private bool exitOn;
	public static int iPhoto;
	
	void Start(){
	
		if(restartAll){
			PlayerPrefs.SetInt("Score1",0);
			PlayerPrefs.SetInt("Score2",0);
			PlayerPrefs.SetInt("Score3",0);
			PlayerPrefs.SetInt("Tutorial",0);	
			PlayerPrefs.SetInt("Music",0);
			PlayerPrefs.SetInt("Sound",0);
		}
		
		// A copy is created only when no object with the tag exists, so returning to the menu adds
		// no second one while the first is still present.
		if(GameObject.FindWithTag("Music") == null){
			Instantiate (musicGO);
		}
		if(GameObject.FindWithTag("Sound") == null){
			Instantiate (soundGO);
		}
		
		// A saved value of 1 means muted. A value of 0, or a key never written (GetInt then
		// returns 0), leaves the audio on.
		if (GameObject.FindWithTag("Music") != null){
			if(PlayerPrefs.GetInt("Music") == 1)
				GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = true;
			else
				GameObject.FindWithTag("Music").GetComponent<AudioSource>().mute = false;
		}
		
		if (GameObject.FindWithTag("Sound") != null){
			if(PlayerPrefs.GetInt("Sound") == 1)
				GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = true;
			else
				GameObject.FindWithTag("Sound").GetComponent<AudioSource>().mute = false;
		}
		
		// After Credits, the settings screen reopens with its Credits button shown. The music and
		// sound buttons match the saved flags, and a hidden button marks muted audio.
		if(enteredCredits){
			ScreenSettings.SetActive(true);
			ButtonCredits.renderer.enabled = true;
			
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
			
			enteredCredits = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape) && !exitOn){
			// The instance is kept so the ButTimer branch can destroy this exact popup.
			popUpExitGameGO = Instantiate (popUpExitGame, popUpExitGame.transform.position, popUpExitGame.transform.localRotation) as GameObject;
			exitOn = true;
		}
		
		// Only the first collider the ray hits counts, and its tag is compared with each literal
		// in turn. The literals all differ, so at most one branch runs per click.
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if(hit.transform.tag.Equals("ButCoverFood")){
					// Every branch plays clip 0 on the object tagged Sound, which Start creates
					// when it is missing.
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					Application.Quit();
				}
				
				if(hit.transform.tag.Equals("ButTimer")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					// Closes the exit popup, turns Play and Settings back on, and clears exitOn so
					// Escape can open the popup again.
					ButtonPlay.collider.enabled = true;
					ButtonSettings.collider.enabled = true;
					exitOn = false;
					Destroy(popUpExitGameGO);
				}
				
				if(hit.transform.tag.Equals("Play")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					hit.transform.renderer.enabled = false;
					// Settings is turned off so a second click can't reach it before 01Breakfast
					// replaces this scene.
					ButtonSettings.collider.enabled = false;
					Application.LoadLevel("01Breakfast");
				}
				
				if(hit.transform.tag.Equals("Tutorial")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					hit.transform.renderer.enabled = false;
					// These settings-screen buttons stay frozen while the tutorial is up.
					// PopUpTutorialScript turns them back on after its last page.
					GameObject.FindWithTag("ButMusic").collider.enabled = false;
					GameObject.FindWithTag("ButSound").collider.enabled = false;
					GameObject.FindWithTag("Ranking").collider.enabled = false;
					GameObject.FindWithTag("Credits").collider.enabled = false;
					GameObject.FindWithTag("Cancel").collider.enabled = false;					
				    // Invoke finds the method by this name string, so renaming InstantiateTutorial
				    // means changing the string too.
				    Invoke("InstantiateTutorial",0.1f);		
				}
				
				if(hit.transform.tag.Equals("Settings")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					hit.transform.renderer.enabled = false;
					// With their colliders off, Play and Settings can't be clicked behind the
					// settings screen. The Cancel branch turns them back on.
					ButtonPlay.collider.enabled = false;
					ButtonSettings.collider.enabled = false;
					ScreenSettings.SetActive(true);	
					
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
				
				if(hit.transform.tag.Equals("Ranking")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					hit.transform.renderer.enabled = false;
					// The top-score popup appears 0.1 s later. The ButSuperGlove branch destroys
					// it and undoes each of these changes.
					GameObject.FindWithTag("ButMusic").collider.enabled = false;
					GameObject.FindWithTag("ButSound").collider.enabled = false;
					GameObject.FindWithTag("Credits").collider.enabled = false;
					GameObject.FindWithTag("Cancel").collider.enabled = false;	
					GameObject.FindWithTag("Tutorial").collider.enabled = false;
					Invoke("InstantiateTopScore",0.1f);				
				}
				
				if(hit.transform.tag.Equals("ButSuperGlove")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					// Uses the reference stored by InstantiateTopScore, then restores the
					// colliders and the Ranking renderer that the Ranking branch turned off.
					Destroy(popUpTopScoreGO);
					GameObject.FindWithTag("ButMusic").collider.enabled = true;
					GameObject.FindWithTag("ButSound").collider.enabled = true;
					GameObject.FindWithTag("Credits").collider.enabled = true;
					GameObject.FindWithTag("Cancel").collider.enabled = true;	
					GameObject.FindWithTag("Tutorial").collider.enabled = true;
					GameObject.FindWithTag("Ranking").GetComponent<Renderer>().enabled = true;
				}
				
				if(hit.transform.tag.Equals("Credits")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					hit.transform.renderer.enabled = false;
					GameObject.FindWithTag("ButMusic").collider.enabled = false;
					GameObject.FindWithTag("ButSound").collider.enabled = false;
					GameObject.FindWithTag("Ranking").collider.enabled = false;
					GameObject.FindWithTag("Cancel").collider.enabled = false;	
					GameObject.FindWithTag("Tutorial").collider.enabled = false;
					Application.LoadLevel("Credits");
					// Set in the same click as the load. Because it is static, it reaches the next
					// Start.
					enteredCredits = true;
				}
				
				if(hit.transform.tag.Equals("Cancel")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					// Undoes the Settings branch and any leftover disables from Tutorial, Ranking
					// or Credits. It also shows the Settings button again, which was hidden when
					// Settings was clicked.
					GameObject.FindWithTag("ButMusic").collider.enabled = true;
					GameObject.FindWithTag("ButSound").collider.enabled = true;
					GameObject.FindWithTag("Credits").collider.enabled = true;
					GameObject.FindWithTag("Cancel").collider.enabled = true;	
					GameObject.FindWithTag("Ranking").collider.enabled = true;
					GameObject.FindWithTag("Tutorial").collider.enabled = true;	
					ScreenSettings.SetActive(false);
					ButtonPlay.collider.enabled = true;
					ButtonSettings.collider.enabled = true;
					ButtonSettings.renderer.enabled = true;
				}
				
				if(hit.transform.tag.Equals("ButMusic")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
					// Flips the saved flag between 0 and 1 and keeps the button visible exactly
					// when music is audible. Each later Start or opening of settings reads the new
					// value.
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
					// Same toggle as for music, applied to the Sound object and the Sound key.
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
			}
		}
	}
	
	void InstantiateTutorial (){
		// Hides the settings backdrop, which the tutorial script turns back on through the
		// ScreenSettings tag. The tutorial appears at the fixed point (0, 1, -5).
		ScreenSettings.renderer.enabled = false;
	    Vector3 tutorialPosition = new Vector3 (0,1,-5);
		Instantiate (ScreenTutorial, tutorialPosition, ScreenTutorial.transform.localRotation);
	}
	
	void InstantiateTopScore (){
		// The instance is stored so the ButSuperGlove branch can destroy exactly this popup.
		popUpTopScoreGO = Instantiate(popUpTopScore, popUpTopScore.transform.position, popUpTopScore.transform.localRotation) as GameObject;
	}
}
