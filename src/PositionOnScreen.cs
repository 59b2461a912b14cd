using UnityEngine;

public class PositionOnScreen : MonoBehaviour {
	Vector3 vert;
	bool waitedOneFrame = false;
	public Vector3 offset;
	public Camera cam;

	// Update is called once per frame
	public void Update () {
		//Compsensation for Unity Bug, must wait one frame to perfrom this action
		if(!waitedOneFrame)
		{
			waitedOneFrame=true;
			return;
		}
		
		if(!cam)
		{
			cam = Camera.main;
		}
		// offset x and y are fractions of the screen, so 0.5, 0.5 is the centre.
		vert = cam.ScreenToWorldPoint (new Vector3 (Screen.width * offset.x, Screen.height * offset.y, 0));
		vert.z = offset.z;	
		transform.position = vert;
		// Placement runs once, then the script switches itself off.
		enabled = false;
	}
}
