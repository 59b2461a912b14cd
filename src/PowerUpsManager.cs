using UnityEngine;

public class PowerUpsManager : MonoBehaviour {


	public bool testing = false;
	private LevelManager levelInst;

	public GameObject superGloveBut;
	public GameObject timerBut;
	public GameObject particle;

	private bool isCounting = false;
	private float counting = 4.0f;

	public static int countHandsTapped = 1;

	// Use this for initialization
	void Start () {
		levelInst = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>();
		
		// The count is static, so it is reset here to clear any count left from a previous scene.
		countHandsTapped = 1;

		// Power-ups run only from level 4 on.
		if(levelInst.level < 4)
		{
			enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(countHandsTapped > 10)
		{
			//41% chance of the power up appearing.
			if(Random.Range (0, 100) <= 40)
			{
				TenHandsTapped();
			}
			else
			{
				// A failed roll restarts the count, so about ten more taps are needed before the
				// next try.
				countHandsTapped = 1;
			}
		}


		//Causing a delay after the first power up appears to prevent a rapid succession
		if(isCounting)
		{
			counting -= Time.deltaTime;
		}

		// Only reached after about 4 seconds of counting. After that the count restarts from 1.
		if(counting < 0)
		{
			counting = 4.0f;
			isCounting = false;
			countHandsTapped = 1;
		}
	}

	public void TenHandsTapped()
	{					
		//Instatittae a cloud of white fire, then destroy it shortly after.
		Destroy(Instantiate(particle, superGloveBut.transform.position, Quaternion.identity), 0.5f);

		//Instantiate a power up button that only sticks around for 4 seconds
		if(Random.Range(0,2) == 1)
		{
			Destroy(Instantiate(superGloveBut, superGloveBut.transform.position, superGloveBut.transform.localRotation), 4);
		}
		else
		{
			Destroy(Instantiate(timerBut, timerBut.transform.position, timerBut.transform.localRotation), 4);
		}

		//stop the stack counting, and begin delay for next power up
		isCounting = true;
		countHandsTapped =0;
	}
}
