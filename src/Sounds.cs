using UnityEngine;

public class Sounds : MonoBehaviour {

	//Calculations for different sounds that need to be played

	public AudioClip pressButton;
	public AudioClip hitHand;
	public AudioClip eatFood;
	public AudioClip powerUp;
	public AudioClip timerOn;
	public AudioClip putCutlery;
	public AudioClip lostGame;
	public AudioClip deactivateFood;

	// Use this for initialization
	void Start () {
		//music not destroyed
		DontDestroyOnLoad (this);
	}
	


	//Calculations for different sound clips that can be played
	public void PlayClip(int i)
	{
		// Callers choose a clip by number, 0 to 7. Any other value plays nothing.
		switch(i)
		{
		case 0:
			// PlayOneShot lets clips overlap and leaves the source's clip unchanged.
			audio.PlayOneShot(pressButton);
			break;
			
		case 1:
			audio.PlayOneShot(hitHand);
			break;
			
		case 2:
			audio.PlayOneShot(eatFood);
			break;
			
		case 3:
			audio.PlayOneShot(powerUp);
			break;
			
		case 4:
			audio.PlayOneShot(timerOn);
			break;
			
		case 5:
			audio.PlayOneShot(putCutlery);
			break;
			
		case 6:
			audio.PlayOneShot(lostGame);
			break;
		case 7:
			audio.PlayOneShot(deactivateFood);
			break;
		}


	}
}
