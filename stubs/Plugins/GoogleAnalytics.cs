// Stands in for the Google Analytics V3 Unity plug-in: each hit becomes a log line.
using UnityEngine;

/// <summary>
/// The tracker, on the object tagged "Analytics".
/// </summary>
public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession() {
		Debug.Log("Analytics: session started");
	}

	public void LogScreen(string title) {
		Debug.Log("Analytics: screen " + title);
	}

	public void LogEvent(EventHitBuilder builder) {
		Debug.Log("Analytics: event " + builder.category + " | " + builder.action + " | " + builder.value);
	}
}

/// <summary>
/// An event hit, built by chained setters.
/// </summary>
public class EventHitBuilder {
	internal string category = "";
	internal string action = "";
	internal long value;

	public EventHitBuilder SetEventCategory(string c) {
		category = c;
		return this;
	}

	public EventHitBuilder SetEventAction(string a) {
		action = a;
		return this;
	}

	public EventHitBuilder SetEventValue(long v) {
		value = v;
		return this;
	}
}
