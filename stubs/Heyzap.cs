// Stand-in for the Heyzap ads plug-in (namespace Heyzap): every call is printed and no
// interstitial is ever available. Only a test's own call may set available.
using System;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start (string publisherId, int options) { Console.WriteLine ("[ads] HeyzapAds.Start(" + publisherId + ", " + options + ")"); }
	}

	public static class HZInterstitialAd {
		public static bool available;
		public static void Fetch () { Console.WriteLine ("[ads] HZInterstitialAd.Fetch()"); }
		public static bool IsAvailable () {
			Console.WriteLine ("[ads] HZInterstitialAd.IsAvailable(): " + available);
			return available;
		}
		public static void Show () { Console.WriteLine ("[ads] HZInterstitialAd.Show()"); }
	}
}
