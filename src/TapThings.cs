/*
 * Handles taps during play. Start applies the saved mute flags, and Update raycasts each left
 * click to hit hands or to collect the timer and super glove pickups.
 */
using UnityEngine;

public class TapThings : MonoBehaviour {
	public GameObject guanteMama;
	public GameObject superGlove;
	private bool superGloveEnable = false;
	public bool canHit = true;
	private float countSuperGlove;
	
	void Start(){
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
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				// canHit, which the pause menu clears, gates only hand hits. The pickups still
				// respond while it is off.
				if(hit.transform.tag.Equals("Hands") && canHit){
					Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(1);
					if(superGloveEnable){
						// The glove effect appears at the tap's x and y, at the regular glove's
						// depth, and is destroyed after 0.08 s.
						Destroy(Instantiate (superGlove, new Vector3 (mousePosition.x, mousePosition.y, guanteMama.transform.position.z), superGlove.transform.localRotation),.08f);
						hit.transform.GetComponent<MovingHands>().handLives -= 3;
						countSuperGlove++;
						// The counter rises once per super tap, so the sixth tap (6 > 5) ends the
						// power-up, resets the count and sets PowerUpsManager.countHandsTapped to
						// 1.
						if(countSuperGlove > 5){
							superGloveEnable = false;
							countSuperGlove = 0;
							PowerUpsManager.countHandsTapped = 1;
						}
					}
					else{
						Destroy(Instantiate (guanteMama, new Vector3 (mousePosition.x, mousePosition.y, guanteMama.transform.position.z), Quaternion.identity),.08f);
						hit.transform.GetComponent<MovingHands>().handLives--;
					}
				}
				
				if(hit.transform.tag.Equals("ButTimer")){
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(3);
					GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(4);
					GameObject.FindWithTag("FrictionHands").GetComponent<FrictionHands>().powerUpOn = true;
					Destroy(hit.transform.gameObject);
				}
				
				if(hit.transform.tag.Equals("ButSuperGlove")){
						GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(3);
						superGloveEnable = true;
						Destroy(hit.transform.gameObject);
					}
			}
		}
	}
}
