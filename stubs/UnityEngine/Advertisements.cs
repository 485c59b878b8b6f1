// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which can't be reached here: once
// initialised every zone is ready, and an ad that is shown plays to its end at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported => true;

		public static bool allowPrecache;

		public static void Initialize (string gameId) => initialized = true;

		public static bool isReady (string zone) => initialized;

		public static void Show (string zone, ShowOptions options)
		{
			Console.WriteLine("ad shown: " + zone);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
