using UnityEngine;

public class HandYeso : MonoBehaviour {

	public GameObject yesoIntacto,yesoRoto;

	// Update is called once per frame
	void Update () {

	
		// At one life left, the intact cast is swapped for the broken one.
		if(GetComponent<MovingHands>().handLives==1){
			yesoIntacto.renderer.enabled=false;
			yesoRoto.renderer.enabled=true;
		}
	}

}
