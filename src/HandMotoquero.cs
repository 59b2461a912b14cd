/*
 * Turns on curita1 when this hand's MovingHands lives reach two, and curita2 and curita3 at one.
 */
using UnityEngine;

public class HandMotoquero : MonoBehaviour {
	public GameObject curita1,curita2,curita3;

	// Update is called once per frame
	void Update () {
		if(GetComponent<MovingHands>().handLives==2){
			curita1.renderer.enabled=true;
		}
		if(GetComponent<MovingHands>().handLives==1){
			curita2.renderer.enabled=true;
			curita3.renderer.enabled=true;
		}

	}
}
