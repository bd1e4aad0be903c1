// Stand-in for Unity Analytics (UnityEngine.Analytics): an event is printed on the host's output and answers Ok.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			EngineHost.Print("Analytics.CustomEvent: " + customEventName + string.Concat(eventData.Select(d => " {" + d.Key + d.Value + "}")));
			return AnalyticsResult.Ok;
		}
	}
}
