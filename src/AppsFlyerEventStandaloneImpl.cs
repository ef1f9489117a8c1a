/*
 * Writes the event string to the Unity log instead of sending it.
 */
using TORVILOR;
using UnityEngine;

public class AppsFlyerEventStandaloneImpl : IAppsFlyerEvent {
	public void trackEvent(string parameters) {
		Debug.Log (string.Format ("AppsFlyerEvent=>  parameters:{0}【编辑模式】", parameters));
	}
}
