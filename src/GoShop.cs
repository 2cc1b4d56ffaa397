/*
 * Swaps screens by restarting the garage exit and shop entry animations from their first frame.
 */
using UnityEngine;

public class GoShop : MonoBehaviour {
	public GameObject shop;
	public GameObject garage;

	public void goShop(){
		garage.GetComponent<Animator> ().Play ("garage_out",-1, 0.0f);
		shop.GetComponent<Animator> ().Play ("shop_in",-1, 0.0f);
	}

}
