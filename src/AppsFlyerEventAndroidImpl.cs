/*
 * Passes each event string to the static Java method trackAppsFlyerEvent on wj.utils.UBridge,
 * creating that class handle once on first use.
 */
using UnityEngine;

public class AppsFlyerEventAndroidImpl : IAppsFlyerEvent {
	private static AndroidJavaClass sUBridgeJavaClass = null;
	private static AndroidJavaClass UBridgeJavaClass
	{
		get { 
			if(sUBridgeJavaClass == null) {
				sUBridgeJavaClass = new AndroidJavaClass("wj.utils.UBridge");
			}
			return sUBridgeJavaClass;
		}
	}
	public void trackEvent(string parameters) {
		UBridgeJavaClass.CallStatic("trackAppsFlyerEvent", parameters);
	}
}
