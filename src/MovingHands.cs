/*
 * Lerps a hand from its spawn point toward a fixed table center, takes a food from FoodManager on
 * arrival and then lerps back at speedBack. At zero lives it adds handScore, frees its slot and is
 * destroyed shortly after; back at the start it also frees the slot and is destroyed. Some HandMen
 * and HandWomen clones feint by briefly reversing.
 */
using UnityEngine;

public class MovingHands : MonoBehaviour {
	
	public FoodManager foodManInst;
	public HandsManager handsManInst;
	public float speed;
	float lerpTimer=0f;
	public float speedGO,speedBack;

	private Vector3 centerTable=new Vector3(-0.3f,-0.12f,-3f);
	private Vector3 firstPos;

	public Transform[] posHands;

	public bool hasFood;

	public Transform actualSlot;
	public int handLives;
	private bool alreadyDestroyed;
	public int handScore;

	private bool willFeint;
	private bool isGoingBack;
	private float timerAmague=0f;

	// Use this for initialization
	void Start () {
		if(name.Equals ("HandMen(Clone)")|| name.Equals ("HandWomen(Clone)")){
			// On average half of these clones feint.
			if(Random.Range(0,2) ==1) {willFeint=true;}
		}
		speed=speedGO;
		firstPos=transform.position;
		transform.LookAt(centerTable);
		for (int i=0;i<posHands.Length;i++){
			// Overlay parts are repositioned when the slot from ActualHandSlot matches one of
			// posHands, so actualSlot must be set before Start.
			if(posHands[i].position==actualSlot.position){
				if(GetComponent<HandYeso>()){
					GetComponent<HandYeso>().yesoRoto.transform.localPosition= new Vector3(-0.002905769f,-1.709327f,-2.70428f);
					GetComponent<HandYeso>().yesoIntacto.transform.localPosition= new Vector3(-0.002905769f,-1.709327f,-2.70428f);
				}
				if(GetComponent<HandMotoquero>()){
					GetComponent<HandMotoquero>().curita1.transform.localPosition= new Vector3(-0.4953531f,-3.463414f,-3.686804f);
					GetComponent<HandMotoquero>().curita2.transform.localPosition= new Vector3(-0.9537228f,-2.831719f,-1.921323f);
					GetComponent<HandMotoquero>().curita3.transform.localPosition= new Vector3(-0.1001337f,-2.83172f,-1.921323f);
				}
				

			}
		}

		 
		foodManInst=GameObject.FindGameObjectWithTag("FoodManager").GetComponent<FoodManager>();
		handsManInst=GameObject.FindGameObjectWithTag("HandsManager").GetComponent<HandsManager>();
	}
	
	// Update is called once per frame
	void Update () {
		lerpTimer +=Time.deltaTime*speed;
		timerAmague+=Time.deltaTime;

		// Between 1.2 and 1.4 s after spawn, a feinting hand runs at -2.5, lowering lerpTimer,
		// then resumes speedGO once.
		if(timerAmague>1.2f && willFeint){

			speed=-2.5f;
		}

		if(timerAmague>1.4f && willFeint){

			speed=speedGO;
			willFeint=false;
		}



		if(handLives<=0 && alreadyDestroyed==false){
			// The tap counter only advances once something else has made it non-zero.
			if (PowerUpsManager.countHandsTapped!=0){
				PowerUpsManager.countHandsTapped++;
			}
			GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreObject>().iScore+= handScore;
			GameObject.FindGameObjectWithTag("HandsManager").GetComponent<HandsManager>().SetSlotAvailable(actualSlot);
			alreadyDestroyed=true;
			Destroy(this.gameObject,0.08f);
		}

		transform.position = Vector3.Lerp (firstPos,centerTable,lerpTimer);

		// On arrival progress clamps to 1; lerpTimer falls back toward the return check only if
		// speedBack is negative.
		if(lerpTimer>= 1f)
		{
			lerpTimer=1;
			speed=speedBack;
			isGoingBack=true;
			GameObject foodTaken=foodManInst.GiveMeFood();

			// When every food is claimed, the hand goes back empty.
			if(foodTaken==null){return;}
			foodTaken.transform.position=this.transform.position;
			foodTaken.transform.parent=this.transform;
			hasFood=true;
		}
		// Back at the start, with food or without, the slot is freed and the hand is destroyed, food
		// included, unless a swat has done so already.
		if(isGoingBack == true && lerpTimer <= 0f && alreadyDestroyed==false)
		{

			handsManInst.SetSlotAvailable(actualSlot);
			Destroy(this.gameObject);
		}


	}

	public void ActualHandSlot(Transform slot){
		actualSlot=slot;
	}

	/// <summary>
	/// Each call halves the current speed, in either direction.
	/// </summary>
	public void OnFriction(){
		speed *=0.5f;
	}
	


}
