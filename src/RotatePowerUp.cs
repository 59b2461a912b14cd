using UnityEngine;

//Spinning of power ups, depending if there is a timer or a super glove
public class RotatePowerUp : MonoBehaviour {

	//Local speed
	public float rotationSpeed;

	//Local position
	private Vector3 pos = new Vector3(-0.09668446f, -0.07940531f, -10.0f);

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Orbits the fixed world point pos about its own forward axis, at rotationSpeed degrees
		// per second.
		transform.RotateAround (pos, transform.forward, rotationSpeed * Time.deltaTime);

	}
}
