/*
 * Keeps a score label that survives scene loads, places it at a fraction of the screen, and
 * rewrites it every frame.
 */
using UnityEngine;

public class ScoreObject : MonoBehaviour {
	public TextMesh scoreText;
	public int iScore;

	private Vector3 vert;
	public Vector3 offset;
	public Camera cam;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		scoreText.text = "0";
		if(!cam)
			cam = Camera.main;
		// offset.x and offset.y are fractions of screen width and height. Example: 0.1 on an
		// 800-pixel-wide screen gives x = 80.
		vert = cam.ScreenToWorldPoint(new Vector3(Screen.width*offset.x, Screen.height*offset.y, 0));
		vert.z = offset.z;
		transform.position = vert;
	}
	
	// Update is called once per frame
	void Update () {
		scoreText.text = "Level: " + GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>().level + "\n" + iScore;
	}
}
