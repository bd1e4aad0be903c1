// Stand-in for the Heyzap ads SDK (namespace Heyzap), an ad service: Fetch readies one rewarded
// video, Show plays it at once and reports its outcome to the display listener. A test may make
// the next ad end unfinished with CancelNextAdForTest.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) => EngineHost.Print("HeyzapAds.Start");
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		static AdDisplayListener listener;
		static bool fetched, cancelNext;

		internal static void Reset() => listener = null;

		public static void CancelNextAdForTest() => cancelNext = true;
		public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
		public static void Fetch() => fetched = true;
		public static bool IsAvailable() => fetched;

		/// <summary>Plays the fetched ad; a shown ad has to be fetched again.</summary>
		public static void Show()
		{
			if (!fetched)
			{
				listener?.Invoke("failed", "default");
				return;
			}
			fetched = false;
			bool cancelled = cancelNext;
			cancelNext = false;
			EngineHost.Print("Heyzap: rewarded video shown");
			listener?.Invoke("show", "default");
			listener?.Invoke(cancelled ? "incentivized_result_incomplete" : "incentivized_result_complete", "default");
			listener?.Invoke("hide", "default");
		}
	}
}
