/*
 * Runs a four-page tutorial. Each ButOk click hides the current page and shows the next. After the
 * fourth page, it restores the menu controls or shows the start-game popup, then destroys itself.
 * In the game scene, a saved Tutorial flag of 1 skips straight to the start popup.
 */
using UnityEngine;

public class PopUpTutorialScript : MonoBehaviour {
	public GameObject popUpStartGame;
	public GameObject popUpTutorial1;
	public GameObject popUpTutorial2;
	public GameObject popUpTutorial3;
	public GameObject popUpTutorial4;
	private int actualLevel;
	/// <summary>
	/// Counts ButOk clicks. It is raised after the checks, so exactly one page step runs per click.
	/// Example: the first click, with i = 0, swaps page 1 for page 2, and then i becomes 1.
	/// </summary>
	private int i = 0;
	
	void Start (){
		if(PlayerPrefs.GetInt("Tutorial") == 1 && (Application.loadedLevelName.Equals("01Breakfast"))){
			popUpStartGame.SetActive(true);
			Destroy(this.gameObject);
		}
		
		// Opening the tutorial from the menu marks it as seen at once, so the game scene later
		// skips it.
		if(PlayerPrefs.GetInt("Tutorial") == 0 && (Application.loadedLevelName.Equals("Menu"))){
			PlayerPrefs.SetInt("Tutorial",1);		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
					if(hit.transform.tag.Equals("ButOk")){
						if(i == 0){	
							GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
							popUpTutorial1.gameObject.SetActive(false);
							popUpTutorial2.gameObject.SetActive(true);
						}
						if(i == 1){
							GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
							popUpTutorial2.gameObject.SetActive(false);
							popUpTutorial3.gameObject.SetActive(true);
						}
						if(i == 2){
							GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
							popUpTutorial3.gameObject.SetActive(false);
							popUpTutorial4.gameObject.SetActive(true);
						}
						if(i == 3){
							GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(0); 
							if(Application.loadedLevelName.Equals("Menu")){
								// Turns back on the renderers and colliders that MenuButtons
								// turned off when it opened the tutorial.
								GameObject.FindWithTag("ScreenSettings").GetComponent<Renderer>().enabled = true;
								GameObject.FindWithTag("Tutorial").GetComponent<Renderer>().enabled = true;
								GameObject.FindWithTag("ButMusic").collider.enabled = true;
								GameObject.FindWithTag("ButSound").collider.enabled = true;
								GameObject.FindWithTag("Ranking").collider.enabled = true;
								GameObject.FindWithTag("Credits").collider.enabled = true;
								GameObject.FindWithTag("Cancel").collider.enabled = true;
								GameObject.FindWithTag("Tutorial").collider.enabled = true;
							}
							if(Application.loadedLevelName.Equals("01Breakfast")){
								popUpStartGame.SetActive(true);
								PlayerPrefs.SetInt("Tutorial",1);
							}							
							Destroy(this.gameObject);
						}
						i++;
					}
			}
		}
	}
}
