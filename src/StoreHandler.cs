/*
 * Fills the store's price and coin labels each time the store object is enabled. Price labels come
 * from ExternalInterfaceHandler.Instance.getStringForBuyButtons by index: txt_Buy1 to txt_Buy5 use
 * 3 to 7, while the unlock-levels, upgrade and unlock-all labels use 0, 1 and 2. Coin labels copy
 * the StaticVariables shop amounts, and any label left unassigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;

public class StoreHandler : MonoBehaviour
{
	//	---------- Text Buy Buttons

	public Text txt_Buy1;
	public Text txt_Buy2;
	public Text txt_Buy3;
	public Text txt_Buy4;
	public Text txt_Buy5;
	public Text txt_UnlockLevels;
	public Text txt_UpgradeComplete;
	public Text txt_UnlockAll;

	//	---------- Text Coin Count
	public Text txt_Coin1;
	public Text txt_Coin2;
	public Text txt_Coin3;
	public Text txt_Coin4;
	public Text txt_Coin5;
	public Text txt_VideoCoins;

	//	---------- 
	public GameObject btn_UnlockLevels;
	public GameObject btn_Upgrades;
	public GameObject btn_UnlockAll;
	void OnEnable()
	{
		// Values are read only here, so the labels keep what they show until the object is
		// disabled and enabled again.
		SetValues ();
	}

	void SetValues ()
	{
		//--------------------------------
		if (txt_Buy1)
		{
			
			// Concatenating with "" makes a string of the result; a null result shows as empty
			// text.
			txt_Buy1.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (3);
		}
		if (txt_Buy2)
		{
			txt_Buy2.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (4);
		}
		if (txt_Buy3)
		{
			txt_Buy3.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (5);
		}
		if (txt_Buy4)
		{
			txt_Buy4.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (6);
		}
		if (txt_Buy5)
		{
			txt_Buy5.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (7);
		}
		if (txt_UnlockLevels)
		{
			txt_UnlockLevels.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (0);
		}
		if(txt_UpgradeComplete)
		{
			txt_UpgradeComplete.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (1);
		}
		if(txt_UnlockAll)
		{
			txt_UnlockAll.text = "" + ExternalInterfaceHandler.Instance.getStringForBuyButtons (2);
		}
		//--------------------------------
		if(txt_Coin1)
		{
			// The int amounts are written as plain digits, with no grouping or currency sign.
			txt_Coin1.text = "" + StaticVariables.iCoin_Shop1;
		}
		if (txt_Coin2)
		{
			txt_Coin2.text = "" + StaticVariables.iCoin_Shop2;
		}
		if (txt_Coin3)
		{
			txt_Coin3.text = "" + StaticVariables.iCoin_Shop3;
		}
		if (txt_Coin4)
		{
			txt_Coin4.text = "" + StaticVariables.iCoin_Shop4;
		}
		if (txt_Coin5)
		{
			txt_Coin5.text = "" + StaticVariables.iCoin_Shop5;
		}
		//--------------------------------
		if (txt_VideoCoins) {
			txt_VideoCoins.text = ""+StaticVariables.iCoin_ShopVideo;
		}
	}
}
