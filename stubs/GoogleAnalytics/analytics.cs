// Stand-in for the Google analytics service: each hit is written to the log.
using UnityEngine;

namespace Google
{
	public static class analytics
	{
		public static void logEvent(string category, string action, string label, string value)
		{
			Debug.Log("Analytics: " + category + " / " + action + " / " + label + " / " + value);
		}

		public static void logEvent(string category, string action, string label, string value, int count)
		{
			logEvent(category, action, label, value + " x" + count);
		}

		public static void logPageView(string page) { Debug.Log("Analytics: page " + page); }
	}
}
