/*
 * Spawns a random food prefab at each appear position, reveals the foods one at a time, and hands
 * unclaimed ones to arriving hands through GiveMeFood. Each frame it takes the count of objects
 * tagged Food as the remaining lives, switches music as that count drops and ends the level as
 * lost at zero. FinishedLevel stops hands and spawning; on a win it sets deactivateFoods, so
 * Update then pops each unclaimed food for a bonus before the next-level pop-up appears.
 */
using UnityEngine;

public class FoodManager : MonoBehaviour {
	public GameObject popUpNextLevel;
	public Transform[] foodPosAppear;
	public GameObject[] foodPrefabs;
	int randomFoodPrf;
	
	int actualLives;
	public GameObject lostGame;

	public FoodElements[] foodElem;

	int iFood=0;
	/// <summary>
	/// Countdown to revealing the next food: the first appears after 0.2 s, then one every 0.1 s.
	/// </summary>
	float timerRenderFood=0.2f;
	/// <summary>
	/// Delay between bonus pops once the level is won, reset to 0.3 s after each pop.
	/// </summary>
	float timeForFinish=0.05f;
	public bool deactivateFoods;
	int iBonusFood=0;
	public GameObject particle;

	bool belowEightPlayed=false,belowFivePlayed=false;

	public GameObject gamePerfect;
	// Use this for initialization
	void Start () {
		// One element per appear position; actualLives is counted here, but Update overwrites it
		// with the Food tag count.
		foodElem=new FoodElements[foodPosAppear.Length];
		for (int i=0;i<foodPosAppear.Length;i++){

			randomFoodPrf=Random.Range(0,foodPrefabs.Length);
			foodElem[i]= new FoodElements();
			foodElem[i].foodPrf = Instantiate(foodPrefabs[randomFoodPrf],foodPosAppear[i].position,foodPrefabs[randomFoodPrf].transform.rotation) as GameObject;
			foodElem[i].used = false;
			actualLives++;
		}
	}
	
	// Update is called once per frame
	void Update () {

		GameObject[] foodObjectArray = GameObject.FindGameObjectsWithTag("Food");
		actualLives=foodObjectArray.Length;
		
		timerRenderFood -= Time.deltaTime;
		timeForFinish -= Time.deltaTime;
		if (timerRenderFood < 0 && iFood<10){

			foodElem[iFood].foodPrf.renderer.enabled=true;
			iFood++;
			timerRenderFood=0.1f;
			}

		if (deactivateFoods == true && timeForFinish <0){
			// A claimed food is stepped past before the pop check, at most one per frame.
			if(foodElem[iBonusFood].used == true){iBonusFood++;}
			if(iBonusFood<10 && foodElem[iBonusFood].used == false){
				GameObject.FindGameObjectWithTag("Sound").GetComponent<Sounds>().PlayClip(7);
				foodElem[iBonusFood].foodPrf.renderer.enabled= false;
				Vector3 posPartSmoke=new Vector3(foodElem[iBonusFood].foodPrf.transform.position.x, foodElem[iBonusFood].foodPrf.transform.position.y, -10);

				GameObject smoke=Instantiate(particle,posPartSmoke,Quaternion.identity) as GameObject;
				Destroy(smoke,0.2f);
				// Each unclaimed food left at the end adds 20 points.
				GameObject.FindWithTag("ScoreManager").GetComponent<ScoreObject>().iScore+=20;
				timeForFinish=0.3f;
				iBonusFood++;
				}
			
			if(iBonusFood>=10)
			{
				// The pop-up waits 0.2 s, and disabling this component stops further bonus or loss
				// checks.
				Invoke("InsantiatePopUpNextLevel",0.2f);
				this.enabled=false;
				return;
			}
			}

		if(actualLives <=0){
			GameObject.FindWithTag("Pause").collider.enabled=false;
			Instantiate(lostGame, lostGame.transform.position,lostGame.transform.localRotation);
			FinishedLevel(false);
			this.enabled=false;
		}

		if(actualLives < 8 && belowEightPlayed==false){
			GameObject.FindWithTag("Music").GetComponent<Music>().PlayNext(1);
			belowEightPlayed=true;
		}
		if(actualLives < 5 && belowFivePlayed==false){
			GameObject.FindWithTag("Music").GetComponent<Music>().PlayNext(2);
			belowFivePlayed=true;
		}


	}
	
	public GameObject GiveMeFood(){
		GameObject.FindWithTag("Sound").GetComponent<Sounds>().PlayClip(2);
		for (int i=0;i<foodPosAppear.Length;i++){
		
			// The first unclaimed food in position order is marked claimed and returned; once all
			// are claimed the result is null.
			if(foodElem[i].used==false){
			foodElem[i].used=true;
			return foodElem[i].foodPrf;
			}
			
		}
		return null;
	}

	/// <summary>
	/// won is true when the cutlery ends the level, false on a loss; spawning and hands stop in
	/// both cases.
	/// </summary>
	public void FinishedLevel(bool won){
		GameObject.FindGameObjectWithTag("HandsManager").GetComponent<HandsManager>().enabled=false;

		GameObject.FindGameObjectWithTag("InsertCutlery").GetComponent<InsertCutlery>().enabled=false;

		if(GameObject.FindWithTag("ButTimer")){Destroy(GameObject.FindWithTag("ButTimer"));}
		if(GameObject.FindWithTag("ButSuperGlove")){Destroy(GameObject.FindWithTag("ButSuperGlove"));}
		
		GameObject[] handsArray=GameObject.FindGameObjectsWithTag("Hands");

		foreach(GameObject hand in handsArray){
			hand.SetActive(false);
		}
		if(won){ 
			// The perfect bonus of 300 applies only when exactly 10 Food-tagged objects remain.
			if (actualLives==10) {
				GameObject.FindWithTag("ScoreManager").GetComponent<ScoreObject>().iScore+=300;
				Instantiate(gamePerfect, gamePerfect.transform.position,gamePerfect.transform.localRotation);
			}
	
			deactivateFoods=true;

		}
	}

	void InsantiatePopUpNextLevel(){

		Instantiate(popUpNextLevel,popUpNextLevel.transform.position,popUpNextLevel.transform.localRotation);
	}
}
