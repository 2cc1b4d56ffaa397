/*
 * Handles Google Play billing callbacks. Once billing is supported it queries the inventory of the
 * four products. The no-ads purchase is kept by setting the saved "ads" flag. Every other purchase
 * is consumed. Coins are added to the saved bank only when a consume succeeds, so owned coin packs
 * found in the inventory at startup are also credited then.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class GoogleIABEventListener : MonoBehaviour
{
	/// <summary>
	/// Subscribes while enabled; OnDisable removes the same handlers so the static manager events
	/// don't keep calling a disabled or destroyed listener.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	
	void OnDisable()
	{
		// Remove all event handlers
		
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
	
		// Only these identifiers are queried, so purchases of any other product are not reported
		// to queryInventorySucceededEvent.
		string[]		skus	= { "seltenix.monstercake.noads", "seltenix.monstercake.coins200", "seltenix.monstercake.coins500", "seltenix.monstercake.coins1300" };
		
		GoogleIAB.queryInventory( skus );
		
	}
	
	void billingNotSupportedEvent( string error )
	{
	}
	
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
	
		Utils.logObject( purchases );
		Utils.logObject( skus );
		
		Waterfall.skus = skus;
		// Restores the no-ads flag from owned purchases only if it isn't already set; one match is
		// enough, so the loop stops there.
		if(PlayerPrefs.GetInt("ads") <= 0){
			foreach (GooglePurchase purchase in purchases)
			{
				if(purchase.productId == "seltenix.monstercake.noads"){
					PlayerPrefs.SetInt("ads",1);
					PlayerPrefs.Save();
					break;
				}
			}
		}
		// Consumes every owned product except no-ads, so unconsumed coin packs get credited
		// through consumePurchaseSucceededEvent and can be bought again.
		foreach (GooglePurchase purchase in purchases)
		{
			if(purchase.productId != "seltenix.monstercake.noads"){
				GoogleIAB.consumeProduct(purchase.productId);
			}
		}
	}
	
	void queryInventoryFailedEvent( string error )
	{
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}


	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// No-ads is stored for good and never consumed; any other product is consumed first, and
		// its coins are granted only in consumePurchaseSucceededEvent.
		if(purchase.productId == "seltenix.monstercake.noads"){
					PlayerPrefs.SetInt("ads",1);
					PlayerPrefs.Save();
				}else{
		
			GoogleIAB.consumeProduct(purchase.productId);
		}	
		
	}


	void purchaseFailedEvent( string error, int response )
	{
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		// Each coin pack adds its amount to the saved "bank" total (200, 500 or 1300), saves it,
		// and refreshes the Garage object if it carries UpdateAfterPurchase; other products add
		// nothing.
		if (purchase.productId == "seltenix.monstercake.coins200" )
		{
			PlayerPrefs.SetInt("bank",PlayerPrefs.GetInt("bank") + 200);
			PlayerPrefs.Save();
			if(GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>() != null){
				GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>().updateAfter();
			}
		}else if (purchase.productId == "seltenix.monstercake.coins500" )
		{
			PlayerPrefs.SetInt("bank",PlayerPrefs.GetInt("bank") + 500);
			PlayerPrefs.Save();
			if(GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>() != null){
				GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>().updateAfter();
			}
		}else if (purchase.productId == "seltenix.monstercake.coins1300" )
		{
			PlayerPrefs.SetInt("bank",PlayerPrefs.GetInt("bank") + 1300);
			PlayerPrefs.Save();
			if(GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>() != null){
				GameObject.Find("Garage").GetComponent<UpdateAfterPurchase>().updateAfter();
			}
		}

	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
