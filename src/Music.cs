using UnityEngine;

public class Music : MonoBehaviour {


	public AudioClip musicSlow;
	public AudioClip musicMid;
	public AudioClip musicFast;
	public AudioClip hey;

	bool playMidNext;
	bool playFastNext;

	// Use this for initialization
	void Start () {
		//Set audio not destory.
		DontDestroyOnLoad (this);

		audio.clip = musicSlow;

		audio.Play ();


	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.U))
		{
			// The counter is bumped after each capture so the next file gets a new name.
			Application.CaptureScreenshot("Screenshot"+MenuButtons.iPhoto+".jpg");

			MenuButtons.iPhoto++;
			Debug.Log ("fd");
		}

		//if there's no sound left, then play new one.
		if(!audio.isPlaying && playMidNext)
		{
			audio.Stop();
			audio.clip = musicMid;
			audio.Play();
			playMidNext = false;
			audio.loop = true;
		}

		if(!audio.isPlaying && playFastNext)
		{
			audio.Stop();
			audio.clip = musicFast;
			audio.Play();
			playFastNext = false;
			audio.loop = true;
		}
	}

	public void PlayNext(int i)
	{
		if(i==1)
		{
		audio.Stop();
		audio.clip = hey;
		audio.Play();
		playMidNext = true;
			// The cue must not loop, or isPlaying never turns false and Update never moves on to
			// the next track.
			audio.loop = false;
		}

		if(i==2)
		{
			audio.Stop();
			audio.clip = hey;
			audio.Play();
			playFastNext = true;
			audio.loop = false;
		}
	}

	public void StartAudio()
	{

		// Returns early when the slow clip is already set, so it is not restarted.
		if(audio.clip == musicSlow)
			return;

		audio.Stop ();
		audio.clip = musicSlow;
		audio.Play ();
		// A cue cut short leaves loop off and a track change pending; both are undone here.
		audio.loop = true;
		playMidNext = false;
		playFastNext = false;
	}
}
