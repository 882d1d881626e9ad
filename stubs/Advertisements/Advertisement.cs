// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements), an ad service: no ad is fetched
// or shown. Once initialized every zone is ready, and Show reports at once the result the host (or a
// test) sets, a finished ad by default.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		/// <summary>What every shown ad reports; set by the host's --ad option.</summary>
		public static ShowResult Result = ShowResult.Finished;

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }

		public static bool isReady(string zoneId) { return isInitialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("[ad] " + zoneId);
			if (options != null && options.resultCallback != null)
				options.resultCallback(Result);
		}
	}
}
