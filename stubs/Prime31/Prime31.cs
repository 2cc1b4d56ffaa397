// Stand-in for the Prime31 plug-ins: Flurry analytics, Play Game Services sign-in and scores, Google in-app
// billing. Analytics and game-service calls print; billing answers unpaid unless a test's own call sets it
// to pay, and no start, setting or scene can. Each billing event is its own message, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static void startSession (string apiKey, bool enableCrashReporting) { Console.WriteLine ("Flurry: startSession"); }
		public static void setContinueSessionMillis (long milliseconds) { Console.WriteLine ("Flurry: setContinueSessionMillis " + milliseconds); }
		public static void logEvent (string eventName) { Console.WriteLine ("Flurry: logEvent " + eventName); }
		public static void logEvent (string eventName, bool isTimed) { Console.WriteLine ("Flurry: logEvent " + eventName + (isTimed ? " (timed)" : "")); }
		/// <summary>
		/// The dictionary is printed and isTimed is ignored, so no timed event begins, unlike the
		/// real call.
		/// </summary>
		public static void logEvent (string eventName, Dictionary<string, string> parameters, bool isTimed)
		{
			Console.WriteLine ("Flurry: logEvent " + eventName + " {" + string.Join (", ", parameters.Select (p => p.Key + "=" + p.Value)) + "}");
		}
		public static void endTimedEvent (string eventName) { Console.WriteLine ("Flurry: endTimedEvent " + eventName); }
	}

	public static class PlayGameServices
	{
		internal static bool signedIn;
		public static void authenticate ()
		{
			// Signs in at once with no account prompt, where the real plug-in runs the Play Games
			// sign-in flow, which can fail or be cancelled.
			signedIn = true;
			Console.WriteLine ("PlayGameServices: signed in");
		}
		public static bool isSignedIn () { return signedIn; }
		public static void showLeaderboards () { Console.WriteLine ("PlayGameServices: showLeaderboards"); }
		public static void showAchievements () { Console.WriteLine ("PlayGameServices: showAchievements"); }
		public static void submitScore (string leaderboardId, long score, string tag) { Console.WriteLine ("PlayGameServices: submitScore " + leaderboardId + " " + score); }
		public static void unlockAchievement (string achievementId, bool showsCompletionNotification) { Console.WriteLine ("PlayGameServices: unlockAchievement " + achievementId); }
	}

	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		/// <summary>Test-only: set by a test's own call; the store then takes payment.</summary>
		internal static bool pays;
		/// <summary>The products owned and not yet consumed.</summary>
		internal static readonly List<string> owned = new List<string> ();

		/// <summary>Each answer comes as its own message, as the plug-in's are: a listener's exception is printed there.</summary>
		static void Answer (string name, Action answer) { UnityEngine.Engine.Answer ("GoogleIABManager." + name, answer); }

		/// <summary>
		/// The public key is never checked, while the real plug-in can answer
		/// billingNotSupportedEvent instead.
		/// </summary>
		internal static void Init () { Answer (nameof (billingSupportedEvent), () => billingSupportedEvent?.Invoke ()); }

		internal static void Query (string[] skus)
		{
			// Every requested sku comes back as sku info with only its id, whether the store knows
			// it or not; the real query returns store details for known products only.
			Answer (nameof (queryInventorySucceededEvent), () => queryInventorySucceededEvent?.Invoke (owned.Select (id => new GooglePurchase { productId = id }).ToList (), skus.Select (id => new GoogleSkuInfo { productId = id }).ToList ()));
		}

		internal static void Purchase (string sku)
		{
			Console.WriteLine ("GoogleIAB: purchaseProduct " + sku + (pays ? " (paid)" : " (unpaid)"));
			if (!pays) {
				Answer (nameof (purchaseFailedEvent), () => purchaseFailedEvent?.Invoke ("unpaid", 1));
				return;
			}
			owned.Add (sku);
			Answer (nameof (purchaseSucceededEvent), () => purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku }));
		}

		internal static void Consume (string sku)
		{
			if (owned.Remove (sku))
				Answer (nameof (consumePurchaseSucceededEvent), () => consumePurchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku }));
			else
				Answer (nameof (consumePurchaseFailedEvent), () => consumePurchaseFailedEvent?.Invoke ("not owned: " + sku));
		}
	}

	public static class GoogleIAB
	{
		/// <summary>Billing is supported.</summary>
		public static void init (string publicKey) { GoogleIABManager.Init (); }
		public static void queryInventory (string[] skus) { GoogleIABManager.Query (skus); }
		public static void purchaseProduct (string sku) { GoogleIABManager.Purchase (sku); }
		public static void consumeProduct (string sku) { GoogleIABManager.Consume (sku); }
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			Console.WriteLine ("Utils: " + (obj is System.Collections.IEnumerable list ? list.Cast<object> ().Count () + " items" : "" + obj));
		}
	}
}
