using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared game helpers: ads, rating, texts, UI instancing, sound effects and snapshots.
/// </summary>
public class Common
{
	public enum AdsPosition
	{
		Bottom
	}

	#region Ads

	public static void ShowAds(AdsPosition position)
	{
		WJUtils.ShowAds ((int)position);
	}

	/// <summary>
	/// An interstitial at the location; the two flags have no counterpart on the bridge.
	/// </summary>
	public static void ShowChartBoost(bool flag1, bool flag2, WJUtils.ChartboostLocation location)
	{
		WJUtils.UBridgeJavaClass.CallStatic ("showInterstitial", location.ToString ());
	}

	/// <summary>
	/// Asks for the rate dialog only the first time ever and answers true then; later calls answer
	/// false. The first time is remembered in PlayerPrefs.
	/// </summary>
	public static bool ShowFirstTimeRate()
	{
		if (PlayerPrefs.GetInt ("Common-FirstTimeRate", 0) == 0) {
			PlayerPrefs.SetInt ("Common-FirstTimeRate", 1);
			PlayerPrefs.Save ();
			WJUtils.UBridgeJavaClass.CallStatic ("showRateDialog");
			return true;
		}
		return false;
	}

	#endregion

	#region Strings

	/// <summary>
	/// The StringsTemplate text of key, formatted with args when there are any, e.g. ("@1011", 12).
	/// </summary>
	public static string GetString(string key, params object[] args)
	{
		string text = StringsTemplate.Tem (key).text;
		if (args.Length > 0) {
			text = string.Format (text, args);
		}
		return text;
	}

	/// <summary>
	/// Puts GetString(key, args) into the Text of go's child named childName, at any depth.
	/// </summary>
	public static void SetString(GameObject go, string childName, string key, params object[] args)
	{
		WJUtils.FindComponent<Text> (go, childName).text = GetString (key, args);
	}

	#endregion

	/// <summary>
	/// A UI prefab instanced under parent.
	/// </summary>
	public static GameObject InstantiateDump(string path, GameObject parent)
	{
		return WJUtils.InstantiatePrefab (path, parent);
	}

	#region Sound

	/// <summary>
	/// Plays the SoundTemplate row of key unless sound is muted or its MutexSoundID is playing;
	/// it first stops its MutexAndStopSoundID. Delay is in milliseconds.
	/// </summary>
	public static void PlaySoundEffect(string key)
	{
		if (WJSound2D.Mute) {
			return;
		}
		SoundTemplate tem = SoundTemplate.Tem (key);
		if (tem.MutexSoundID != string.Empty && WJSound2D.IsPlaying (tem.MutexSoundID)) {
			return;
		}
		if (tem.MutexAndStopSoundID != string.Empty) {
			WJSound2D.StopEffect (tem.MutexAndStopSoundID);
		}
		WJSound2D.PlayEffect (tem.key, tem.Name, tem.IsLoop, tem.Volume, tem.Delay / 1000f);
	}

	public static void StopSoundEffect(string key)
	{
		WJSound2D.StopEffect (key);
	}

	#endregion

	/// <summary>
	/// Renders camera into a w x h texture and reads it back. The caller destroys the texture.
	/// </summary>
	public static Texture2D Snapshoot(Camera camera, int w, int h)
	{
		RenderTexture renderTexture = new RenderTexture (w, h, 24);
		camera.targetTexture = renderTexture;
		camera.Render ();
		RenderTexture.active = renderTexture;
		Texture2D texture = new Texture2D (w, h);
		texture.ReadPixels (new Rect (0, 0, w, h), 0, 0);
		texture.Apply ();
		camera.targetTexture = null;
		RenderTexture.active = null;
		Object.Destroy (renderTexture);
		return texture;
	}
}
