using System.Collections.Generic;

/// <summary>
/// Game analytics on top of AppsFlyerEventHelper: every event carries the current level.
/// </summary>
public class RenveVanHelper
{
	/// <summary>
	/// Runs started in this session; GameScene counts it up at each start.
	/// </summary>
	public static int Level = 0;

	public static class ADS_EVENT
	{
		public const int Possibility = 0;
		public const int Impression = 1;
		public const int Show = 2;
		public const int Ignore = 3;
		public const int Refuse = 4;
	}

	public enum ADS_FAILED
	{
		None,
		NotReady,
		Timeout,
		UserCancel,
		Cooldown
	}

	/// <summary>
	/// Sends eventName with "level" and the values under the keys "1", "2", ... in order, e.g.
	/// Track("levelStart") gives "levelStart,level,0".
	/// </summary>
	public static void Track(string eventName, params object[] values)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string> ();
		parameters ["level"] = Level.ToString ();
		for (int i = 0; i < values.Length; i++) {
			parameters [(i + 1).ToString ()] = values [i].ToString ();
		}
		AppsFlyerEventHelper.LogCustomEvent (eventName, parameters);
	}

	/// <summary>
	/// Sends "ads,event,E,type,T,failed,F"; the failure is sent by its name, e.g. "NotReady".
	/// </summary>
	public static void TrackADS(int adEvent, int adType, ADS_FAILED failed)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string> ();
		parameters ["event"] = adEvent.ToString ();
		parameters ["type"] = adType.ToString ();
		parameters ["failed"] = failed.ToString ();
		AppsFlyerEventHelper.LogCustomEvent ("ads", parameters);
	}
}
