// Stands in for the ad network and the store. An ad is always ready and shows nothing; the store answers
// unpaid, so a purchase grants nothing.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PluginManager {
	public static readonly PluginManager Instance=new PluginManager();

	/// <summary>
	/// Puts availableText on the button's text once an ad is ready; here one always is.
	/// </summary>
	public IEnumerator IsReardAdsAvailable(Text buttonText,string availableText){
		buttonText.text=availableText;
		yield break;
	}

	/// <summary>
	/// Shows no ad: it reports the ad watched and calls back.
	/// </summary>
	public void ShowRewardAds(System.Action rewardDelegate){
		Debug.Log("Reward ad watched");
		rewardDelegate();
	}

	/// <summary>
	/// The store answers unpaid: nothing is granted.
	/// </summary>
	public void BuyProduct(PurchaseObject purchaseObject){
		Debug.Log("Purchase of "+purchaseObject.iabProduct+" not paid: nothing granted");
	}
}
