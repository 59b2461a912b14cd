/*
 * Spawns hand prefabs into randomly picked free slots on a timer, moving each slot to the
 * unavailable list until its hand returns it through SetSlotAvailable. The level read from
 * LevelManager shortens the starting interval and sets how many prefab kinds can appear. After
 * every seven spawns the interval shrinks again, down to a floor that depends on the level.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandsManager : MonoBehaviour {
		
	public GameObject[] handsPrefab;
	public List<Transform> handsPosAvailable = new List<Transform>();
	List<Transform> handsPosUnavailable = new List<Transform>();
	public float tAppear1;
	float t1;
	int randomHandsPrf;
	private int countToIncreaseSp=6;
	private int countHandsAppear;
	private int actualLevel;
	private int lengthCantHands;
	// Use this for initialization
	void Start () {
		t1 = 0;

		actualLevel = GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManager>().level;

		// Example: a base of 2 at level 3 gives 1.7 s, with a 0.5 s floor at start.
		tAppear1 -= actualLevel * 0.1f;
		if(tAppear1 < 0.5f) {tAppear1 = 0.5f;}

		switch(actualLevel){
			case 1:
				lengthCantHands=1;
			break;
			case 2:
				lengthCantHands=2;
			break;
			case 3:
				lengthCantHands=3;
			break;
		case 4:
			lengthCantHands=4;
			break;

		}

		// The prefab choice is limited to the first lengthCantHands entries, capped at 4 from
		// level 4 up.
		if (actualLevel > 4){lengthCantHands=4;}


	}
	
	// Update is called once per frame
	void Update () {
		t1 -= Time.deltaTime;
		if(t1<0){

			randomHandsPrf=Random.Range(0,lengthCantHands);

			Transform slot = GiveSlotAvailable();
			// With no free slot t1 stays negative, so a spawn is retried next frame.
			if(slot==null){return;}

			GameObject handsPrf = Instantiate(handsPrefab[randomHandsPrf],slot.position,handsPrefab[randomHandsPrf].transform.localRotation) as GameObject;
			handsPrf.SendMessage("ActualHandSlot",slot);
			handsPrf.GetComponent<MovingHands>().speedGO+=0.02f;
			t1=tAppear1;
			countHandsAppear++;
		}

		if (countHandsAppear > countToIncreaseSp){

			if(actualLevel <7){
				tAppear1 -=0.2f;
			}

			if(actualLevel >= 7 && actualLevel < 13){
				tAppear1 -=0.07f;
			}

			if(actualLevel >=13 ){
				tAppear1 -=0.015f;
			}

			if(tAppear1 < 0.7f && actualLevel <7){ tAppear1 = 0.7f;}
			if(tAppear1 < 0.5f && actualLevel >= 7 && actualLevel < 13){ tAppear1 = 0.5f;}
			if(tAppear1 < 0.1f && actualLevel >= 13){ tAppear1 = 0.1f;}


			countHandsAppear=0;
		}
	}

	public Transform GiveSlotAvailable(){

		int randomIndex=Random.Range(0,handsPosAvailable.Count);

		if(handsPosAvailable.Count <=0){return null;}

		Transform slot = handsPosAvailable[randomIndex];

		handsPosAvailable.Remove(slot);
		handsPosUnavailable.Add(slot);

		return slot;
	}
	public void SetSlotAvailable(Transform slot){
		handsPosUnavailable.Remove(slot);
		handsPosAvailable.Add(slot);
	}
}
