/*
 * Returns from the shop to the garage by restarting both the garage entry and shop exit animations
 * from their first frame.
 */
using UnityEngine;

public class BackShop : MonoBehaviour {
	public GameObject shop;
	public GameObject garage;
	public void backShop(){
		garage.GetComponent<Animator>().Play("garage_in",-1,0f);
		shop.GetComponent<Animator>().Play("shop_out",-1,0f);
	}
}
