// Stand-in for the AdMob plug-in (namespace admob): every call is printed, no ad is ever ready,
// and the banners that show are kept by name with their place. Only a test's own call may set
// interstitialReady or rewardedVideoReady.
using System;
using System.Collections.Generic;

namespace admob {
	public enum AdSize { Banner }
	public enum AdPosition { BOTTOM_LEFT, BOTTOM_CENTER }

	public class Admob {
		static readonly Admob instance = new Admob ();
		public readonly Dictionary<string, AdPosition> banners = new Dictionary<string, AdPosition> ();
		public bool interstitialReady;
		public bool rewardedVideoReady;

		public static Admob Instance () { return instance; }
		static void Print (string call) { Console.WriteLine ("[ads] Admob." + call); }

		public void initAdmob (string bannerId, string interstitialId) { Print ("initAdmob(" + bannerId + ", " + interstitialId + ")"); }
		public void loadRewardedVideo (string rewardedVideoId) { Print ("loadRewardedVideo(" + rewardedVideoId + ")"); }
		public void loadInterstitial () { Print ("loadInterstitial()"); }
		public bool isInterstitialReady () {
			Print ("isInterstitialReady(): " + interstitialReady);
			return interstitialReady;
		}
		public bool isRewardedVideoReady () {
			Print ("isRewardedVideoReady(): " + rewardedVideoReady);
			return rewardedVideoReady;
		}
		public void showInterstitial () { Print ("showInterstitial()"); }
		public void showRewardedVideo () { Print ("showRewardedVideo()"); }
		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) {
			banners[instanceName] = position;
			Print ("showBannerRelative(" + size + ", " + position + ", " + marginY + ", " + instanceName + ")");
		}
		public void removeBanner (string instanceName) {
			banners.Remove (instanceName);
			Print ("removeBanner(" + instanceName + ")");
		}
	}
}
