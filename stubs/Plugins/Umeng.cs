// Stands in for the Umeng analytics plug-in: there is no analytics service here, so each call writes its
// event to the log while logging is on.
using UnityEngine;

namespace Umeng
{
	/// <summary>
	/// Session events: start, pause, resume and the end of the process.
	/// </summary>
	public static class Analytics
	{
		static bool logEnabled;

		internal static void Report(string analyticsEvent)
		{
			if(logEnabled)
			{
				Debug.Log("Analytics " + analyticsEvent);
			}
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Report("start " + appKey + " " + channelId);
		}

		public static void SetLogEnabled(bool value)
		{
			logEnabled = value;
		}

		public static void onPause()
		{
			Report("pause");
		}

		public static void onResume()
		{
			Report("resume");
		}

		public static void onKillProcess()
		{
			Report("quit");
		}
	}

	/// <summary>
	/// Level events.
	/// </summary>
	public static class GA
	{
		public static void StartLevel(string level)
		{
			Analytics.Report("start level " + level);
		}

		public static void FinishLevel(string level)
		{
			Analytics.Report("finish level " + level);
		}
	}
}
