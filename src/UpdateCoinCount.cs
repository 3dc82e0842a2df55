/*
 * Keeps a coin label in step with StaticVariables.iTotalCoins, rewriting its text only on frames
 * where the total has changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour
{
	//	-----
	public Text _CoinText;
	//	------------
	private int currentCoinVal = -1;

	void OnAwake ()
	{
		currentCoinVal = StaticVariables.iTotalCoins;
		_CoinText.text = "" + currentCoinVal;
	}

    private void Update()
    {
		if (currentCoinVal != StaticVariables.iTotalCoins)
		{
			currentCoinVal = StaticVariables.iTotalCoins;
			_CoinText.text = "" + currentCoinVal;
		}
	}
}
