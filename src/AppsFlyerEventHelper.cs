using UnityEngine;

using System.Collections.Generic;
using TORVILOR;

public class AppsFlyerEventHelper
{
	/// <summary>
	/// Created lazily on first use and then reused for the life of the app.
	/// </summary>
	private static IAppsFlyerEvent sAppsFlyerEvent = null;
	private static IAppsFlyerEvent appsFlyerEvent
	{
		get { 
			if(sAppsFlyerEvent == null) {
#if UNITY_ANDROID && !UNITY_EDITOR
				sAppsFlyerEvent = new AppsFlyerEventAndroidImpl();
#elif UNITY_IOS && !UNITY_EDITOR
				sAppsFlyerEvent = new AppsFlyerEventIosImpl();
#else
				sAppsFlyerEvent = new AppsFlyerEventStandaloneImpl();
#endif
			}
			return sAppsFlyerEvent;
		}
	}

	public static void LogCustomEvent(string eventName, Dictionary<string, string> parameters) 
	{
		// Produces a flat comma list of the form "name,key,value,...". For example,
		// ("af_purchase", {af_revenue:"5"}) gives "af_purchase,af_revenue,5". A comma inside a key
		// or value cannot be told apart from a separator.
		string parametersStr = eventName;
		// A null dictionary sends the event name alone.
		if (parameters != null) {
			foreach(KeyValuePair<string, string> kvp in parameters) {
				parametersStr += string.Format (",{0},{1}", kvp.Key, kvp.Value);
			}
		}

		appsFlyerEvent.trackEvent (parametersStr);
	}

	public static void LogCustomEvent(string eventName, string key, string value) 
	{
		Dictionary<string, string> parameters = new Dictionary<string, string> (1);
		parameters [key] = value;

		LogCustomEvent (eventName, parameters);
	}

	public static void LogCustomEvent(string eventName) 
	{
		LogCustomEvent (eventName, null);
	}

	/// <summary>
	/// Revenue is sent as a whole number in text form, with no decimal part.
	/// </summary>
	public static void LogPurchaseEvent(int revenue, string content_type, string content_id, string currency)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters ["af_revenue"] = revenue.ToString();
		parameters ["af_content_type"] = content_type;
		parameters ["af_content_id"] = content_id;
		parameters ["af_currency"] = currency;
		LogCustomEvent("af_purchase", parameters);
	}

}
