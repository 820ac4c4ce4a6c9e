// Stand-in for Unity Ads. There is no ad network here: static state says which placement is ready
// (none at first) and how its next video ends, and Show reports that to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static string readyPlacement;
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool IsReady(string placement)
		{
			return placement == readyPlacement;
		}

		public static void Show(string placement, ShowOptions options)
		{
			options.resultCallback(IsReady(placement) ? nextResult : ShowResult.Failed);
		}
	}
}
