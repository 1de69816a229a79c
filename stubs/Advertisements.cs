// Stand-in for the Unity Ads plug-in (namespace UnityEngine.Advertisements): every call is printed
// and no ad is ever ready. Only a test's own call may set ready and the ShowResult that the
// result callback receives.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready;
		public static ShowResult result = ShowResult.Failed;

		static void Print (string call) { Console.WriteLine ("[ads] Advertisement." + call); }
		public static void Initialize (string gameId) { Print ("Initialize(" + gameId + ")"); }
		public static bool IsReady () { return IsReady (null); }
		public static bool IsReady (string placementId) {
			Print ("IsReady(" + placementId + "): " + ready);
			return ready;
		}
		public static void Show () { Show (null, null); }
		/// <summary>An ad that is not ready fails at once.</summary>
		public static void Show (string placementId, ShowOptions options) {
			var shown = ready ? result : ShowResult.Failed;
			Print ("Show(" + placementId + "): " + shown);
			options?.resultCallback?.Invoke (shown);
		}
	}
}
