// Stand-ins for the SDKs the game calls: Firebase (dependencies always available) and its
// analytics, Fabric Answers, and Unity IAP's Product. Each event is written as a line
// "analytics: ..."; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	public static class FirebaseApp
	{
		/// <summary>
		/// Always reports Available without checking anything, while Firebase's real check can
		/// report missing or outdated dependencies.
		/// </summary>
		public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
		public static Task FixDependenciesAsync() { return Task.CompletedTask; }
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";
		public const string EventLogin = "login";
		public const string EventUnlockAchievement = "unlock_achievement";

		public static void SetAnalyticsCollectionEnabled(bool enabled) { Console.WriteLine("analytics: collection " + (enabled ? "on" : "off")); }
		public static void SetUserProperty(string name, string property) { Console.WriteLine("analytics: property " + name + "=" + property); }
		public static void LogEvent(string name) { Console.WriteLine("analytics: event " + name); }
		public static void LogEvent(string name, string parameterName, int parameterValue) { Console.WriteLine("analytics: event " + name + " " + parameterName + "=" + parameterValue); }
		public static void LogEvent(string name, string parameterName, string parameterValue) { Console.WriteLine("analytics: event " + name + " " + parameterName + "=" + parameterValue); }
	}
}

namespace Fabric.Answers
{
	public static class Answers
	{
		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
		{
			string attributes = customAttributes == null ? "" : " " + string.Join(",", customAttributes);
			Console.WriteLine("analytics: custom " + eventName + attributes);
		}

		public static void LogPurchase(decimal? price, string currency, bool? success, string itemName, string itemType, string itemId, Dictionary<string, object> customAttributes)
		{
			// Prints only itemId, price and currency; success, itemName, itemType and the custom
			// attributes are ignored, and nothing is sent to Fabric.
			Console.WriteLine("analytics: purchase " + itemId + " " + price + " " + currency);
		}
	}
}

namespace UnityEngine.Purchasing
{
	public class ProductMetadata
	{
		public decimal localizedPrice;
		public string isoCurrencyCode = "";
	}

	public class Product
	{
		public ProductMetadata metadata = new ProductMetadata();
	}
}

namespace Facebook.Unity { }
namespace UnityEngine.Advertisements { }
namespace Stores { }
