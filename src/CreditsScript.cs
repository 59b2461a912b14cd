using UnityEngine;

/// <summary>
/// Credits scene: shows each role's title with its names; a tap or Escape goes back to the menu.
/// </summary>
public class CreditsScript : MonoBehaviour {
	public Role[] roles;
	public TextMesh creditsText;

	// Use this for initialization
	void Start () {
		creditsText.text = "";
		foreach(Role role in roles){
			creditsText.text += role.roleTitle + ": " + string.Join(", ", role.personName) + "\n";
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("Menu");
		}
	}
}
