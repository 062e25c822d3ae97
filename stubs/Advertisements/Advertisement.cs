// Stand-in for the engine's ads service. Ready only after Initialize; Show prints one line
// naming the zone and reports Finished to the callback when one is given. Nothing is shown.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static string gameId;
		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isShowing { get { return false; } }

		public static void Initialize (string appId) { gameId = appId; }

		public static bool IsReady () { return gameId != null; }
		public static bool IsReady (string zone) { return gameId != null; }

		public static void Show () { Show(null, null); }

		public static void Show (string zone, ShowOptions options) {
			Debug.Log("Ad shown: " + (zone ?? "default"));
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}

		// A new start has no ads service ready.
		internal static void Reset () { gameId = null; }
	}
}
