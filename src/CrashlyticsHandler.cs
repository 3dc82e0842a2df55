/*
 * Reports page-reached and purchase events to Fabric Answers through static methods. TrackEvent
 * clears one shared attribute dictionary before choosing an event name from the page and level.
 */
using UnityEngine;
using Fabric.Answers;
using System.Collections.Generic;

/// <summary>
/// Crashlytics handler.
/// </summary>
public class CrashlyticsHandler : MonoBehaviour {

    /// <summary>
    /// Shared by every call and cleared at the start of TrackEvent, so entries never carry over
    /// between events.
    /// </summary>
    private static Dictionary<string, object> customAttributes = new Dictionary<string, object>();

    /// <summary>
    /// Tracks the event.
    /// </summary>
    /// <param name="page">Page.</param>
    /// <param name="levelNum">Level number.</param>
    public static void TrackEvent(ReachedPage page, int levelNum)
    {
        customAttributes.Clear ();
        switch (page) {
        // Menu is logged under the enum's name with a reached=true attribute, and levelNum is
        // ignored.
        case ReachedPage.Menu:
            customAttributes.Add ("reached", true);
            Answers.LogCustom (page.ToString (), customAttributes);
            break;
        case ReachedPage.InGame:
            // There is no underscore before InGame: level 3 gives Level_3InGame, while the cases
            // below give Level_3_Complete and Level_3_Fail.
            Answers.LogCustom ("Level_" + levelNum + "InGame");
            break;
        case ReachedPage.LevelComplete:
            Answers.LogCustom ("Level_" + levelNum + "_Complete");
            break;
        case ReachedPage.LevelFail:
            Answers.LogCustom ("Level_" + levelNum + "_Fail");
            break;
        default:
            break;
        }
    }



    /// <summary>
    /// Tracks the purchase event.
    /// </summary>
    /// <param name="productId">Product I.</param>
    public static void TrackPurchaseEvent(string productId)
    {


		// Products missing from the Purchaser dictionary are not logged. A listed product sends
		// its localized price and ISO currency code, marked as a success.
		if (Purchaser.Instance.productsDict.ContainsKey (productId)) {

			Answers.LogPurchase(Purchaser.Instance.productsDict[productId].metadata.localizedPrice,
				Purchaser.Instance.productsDict[productId].metadata.isoCurrencyCode,
				true, null, null, productId, null);
		}
    }
}
