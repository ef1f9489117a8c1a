// Stand-in for the phone's Java bridge (wj.utils.UBridge) and the ad, notification, share and analytics services behind it; reached through the engine stand-in's AndroidJavaClass.
using System.Collections.Generic;
using UnityEngine;

namespace wj.utils
{
	/// <summary>
	/// The device. Each call prints "[device] method args" and is kept, without "[device] ", in Calls.
	/// It answers the way a phone answers the engine: a message to a named object at the next frame.
	/// </summary>
	public static class UBridge
	{
		/// <summary>The calls made so far, e.g. "trackAppsFlyerEvent levelStart,level,0".</summary>
		public static List<string> Calls = new List<string>();

		/// <summary>What isRewardVideoReady answers (tests may set it).</summary>
		public static bool RewardVideoReady = true;

		static bool sBannerVisible;

		/// <summary>Prints the line and keeps it in Calls (Application.OpenURL, Handheld and Social use it too).</summary>
		internal static void Record(string line)
		{
			Debug.Log("[device] " + line);
			Calls.Add(line);
		}

		/// <summary>Analytics event.</summary>
		public static void trackAppsFlyerEvent(string parameters)
		{
			Record("trackAppsFlyerEvent " + parameters);
		}

		public static void showBanner(int position)
		{
			Record("showBanner " + position);
			sBannerVisible = true;
		}

		public static void hideBanner()
		{
			Record("hideBanner");
			sBannerVisible = false;
		}

		public static bool isBannerVisible()
		{
			Record("isBannerVisible");
			return sBannerVisible;
		}

		public static void showInterstitial(string location)
		{
			Record("showInterstitial " + location);
		}

		public static void showRateDialog()
		{
			Record("showRateDialog");
		}

		public static void registerNotification()
		{
			Record("registerNotification");
		}

		/// <summary>A native action by number (e.g. 16 for the back key).</summary>
		public static void callAction_Void(int action, string parameter)
		{
			Record("callAction_Void " + action + " " + parameter);
		}

		public static bool isRewardVideoReady()
		{
			Record("isRewardVideoReady");
			return RewardVideoReady;
		}

		/// <summary>Plays a rewarded video; one frame later its close (rewarded = 1) goes as "key,1" to the receiver.</summary>
		public static void playRewardVideo(string receiverObject, string receiverMethod, string key)
		{
			Record("playRewardVideo " + receiverObject + " " + receiverMethod + " " + key);
			EngineHost.NextFrame(() =>
			{
				GameObject receiver = GameObject.Find(receiverObject);
				if (receiver != null)
					receiver.SendMessage(receiverMethod, key + ",1");
				else
					Debug.LogWarning("[device] no object " + receiverObject + " to receive " + receiverMethod);
			});
		}

		/// <summary>The share sheet with a text, a link and a picture file.</summary>
		public static void shareMore(string text, string url, string imagePath)
		{
			Record("shareMore " + text + " " + url + " " + imagePath);
		}

		/// <summary>A fresh device: no calls, rewarded video ready, banner hidden (EngineHost.Reset calls it).</summary>
		public static void Reset()
		{
			Calls.Clear();
			RewardVideoReady = true;
			sBannerVisible = false;
		}
	}
}
