// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched; a shown ad is logged and,
// as by a viewer who watches it to the end, finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult {Failed, Skipped, Finished}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready;

		public static bool isSupported {get {return true;}}

		public static void Initialize (string gameId, bool testMode) {ready = true;}

		public static bool IsReady () {return ready;}

		public static bool IsReady (string placementId) {return ready;}

		public static void Show () {Show ("video", null);}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Ad shown: " + placementId);
			if (showOptions != null && showOptions.resultCallback != null) {showOptions.resultCallback (ShowResult.Finished);}
		}
	}
}
