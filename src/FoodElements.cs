/*
 * Pairs one spawned food object with whether a hand has claimed it.
 */
using UnityEngine;

public class FoodElements {

	public bool used;
	public GameObject foodPrf;
	
}
