/*
 * Shows this object's children one by one every timer seconds, each with a sound and a brief
 * particle, and once all are shown tells FoodManager the level is won.
 */
using UnityEngine;

public class InsertCutlery : MonoBehaviour {
	int maxItems;
	int i=0;
	public GameObject particles;


	public float timer,t;
	// Use this for initialization
	void Start () {
		maxItems=transform.childCount;
		t=timer;

	}
	
	// Update is called once per frame
	void Update () {
		t-=Time.deltaTime;
		// This runs every frame after the last child until FinishedLevel(true) disables this
		// component.
		if(i>maxItems-1){
			GameObject.FindGameObjectWithTag("Pause").collider.enabled=false;
			GameObject.FindGameObjectWithTag("FoodManager").GetComponent<FoodManager>().FinishedLevel(true);
		}

		if(t<0 && i< maxItems){
			transform.GetChild(i).gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("Sound").GetComponent<Sounds>().PlayClip(5);
			Vector3 posPart=new Vector3(transform.GetChild(i).transform.position.x, transform.GetChild(i).transform.position.y, -10);
			
			GameObject par=Instantiate(particles,posPart,Quaternion.identity) as GameObject;
			Destroy(par,0.2f);
			i++;
			t=timer;
		}
	}
}
