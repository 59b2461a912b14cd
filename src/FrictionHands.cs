using UnityEngine;

/// <summary>
/// Timer power-up: each time TapThings turns powerUpOn on, every hand on the table is slowed once.
/// </summary>
public class FrictionHands : MonoBehaviour {
	public bool powerUpOn;

	// Update is called once per frame
	void Update () {
		if(powerUpOn){
			GameObject[] handsArray=GameObject.FindGameObjectsWithTag("Hands");
			foreach(GameObject hand in handsArray){
				hand.SendMessage("OnFriction");
			}
			powerUpOn=false;
		}
	}
}
