// Stand-in for the Heyzap ad network SDK: fetching makes an ad available at once, showing one tells the
// listener what a shown ad would, each state as its own message, and prints.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		/// <summary>
		/// Only prints the publisher id, while the real SDK starts its ad services here.
		/// </summary>
		public static void Start (string publisherId, int options) { Console.WriteLine ("Heyzap: start " + publisherId); }
	}

	class AdSlot
	{
		readonly string kind;
		readonly bool rewarded;
		internal bool available;
		internal Action<string, string> listener;

		internal AdSlot (string kind, bool rewarded)
		{
			this.kind = kind;
			this.rewarded = rewarded;
		}

		void Tell (string state) { UnityEngine.Engine.Answer ("Heyzap " + kind + " listener", () => listener?.Invoke (state, "")); }

		internal void Fetch ()
		{
			available = true;
			Tell ("available");
		}

		internal bool IsAvailable () { return available; }

		internal void Show ()
		{
			if (!available) {
				Tell ("failed");
				return;
			}
			available = false;
			Console.WriteLine ("Heyzap: " + kind + " ad shown");
			Tell ("show");
			if (rewarded)
				Tell ("incentivized_result_complete");
			Tell ("hide");
		}
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);
		internal static readonly AdSlot slot = new AdSlot ("interstitial", false);
		public static void SetDisplayListener (AdDisplayListener listener) { slot.listener = (state, tag) => listener (state, tag); }
		public static void Fetch () { slot.Fetch (); }
		public static bool IsAvailable () { return slot.IsAvailable (); }
		public static void Show () { slot.Show (); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);
		internal static readonly AdSlot slot = new AdSlot ("rewarded", true);
		public static void SetDisplayListener (AdDisplayListener listener) { slot.listener = (state, tag) => listener (state, tag); }
		public static void Fetch () { slot.Fetch (); }
		public static bool IsAvailable () { return slot.IsAvailable (); }
		public static void Show () { slot.Show (); }
	}
}
