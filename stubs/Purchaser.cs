// Stand-in for the billing plug-in. There is no store here: every purchase is answered unpaid and
// nothing is granted. Only a test's own code can set it to paid (the field is internal to the game
// and open to the test assembly alone).
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Purchasing;

[assembly: InternalsVisibleTo("Tests")]

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;
	public Dictionary<string, Product> productsDict = new Dictionary<string, Product>();
	internal static bool paid;

	void Awake()
	{
		Instance = this;
	}

	public void BuyProductID(int index)
	{
		string id = AdsManager.Instance.productIds[index].id;
		if (!paid) {
			Debug.Log("purchase " + id + ": not paid (no store), nothing granted");
			return;
		}
		Debug.Log("purchase " + id + ": paid");
		if (index == 8) {
			PlayerPrefs.SetString("NoAdsRequired", "success");
		}
		MyAdsManager.myScript.InAppSucces(index);
		CrashlyticsHandler.TrackPurchaseEvent(id);
	}
}
