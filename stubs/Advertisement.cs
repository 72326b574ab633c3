// A plain stand-in for Unity Ads, not the ad service: no ad network. An ad is ready once the game
// is initialised, and showing one prints a line.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported = true;
		public static string gameId;

		public static void Initialize (string gameId, bool testMode) {
			Advertisement.gameId = gameId;
		}

		public static bool IsReady () {
			return gameId != null;
		}

		public static void Show () {
			Console.WriteLine ("(an ad was shown for game " + gameId + ")");
		}
	}
}
