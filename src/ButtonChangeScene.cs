using UnityEngine;

public class ButtonChangeScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// i is not read; this always loads the "01Breakfast" scene.
	/// </summary>
	public void NextLevel(int i){
		Application.LoadLevel("01Breakfast");
	}
}
