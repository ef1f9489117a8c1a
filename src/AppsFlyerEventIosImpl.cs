/*
 * Passes each event string to the natively linked _trackAppsFlyerEvent function through P/Invoke.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AppsFlyerEventIosImpl : IAppsFlyerEvent {
	[DllImport("__Internal")] extern static void _trackAppsFlyerEvent(string parameters);

	public void trackEvent(string parameters) {
		_trackAppsFlyerEvent (parameters);
	}
}
