using System;
using UnityEngine;

/// <summary>
/// Object helpers, prefab instancing and the phone side (banner, rewarded video, notifications,
/// native actions) through the native bridge class. The component itself lives on the receiver
/// object "WJUtils", which the bridge sends its answers to and which outlives scene loads.
/// </summary>
public class WJUtils : MonoBehaviour
{
	public enum ChartboostLocation
	{
		LevelComplete
	}

	/// <summary>
	/// Raised with (key, rewarded) when a rewarded video closes; rewarded is 1 when the reward was earned.
	/// </summary>
	public static event Action<string, int> OnGetFreeRewardVideoClose;

	#region Objects

	/// <summary>
	/// The first object named name below root, at any depth and active or not, and its T; null
	/// when there is none.
	/// </summary>
	public static T FindComponent<T>(GameObject root, string name) where T : Component
	{
		GameObject go = FindGameObjectByNameInAllChildren (root, name);
		if (go == null) {
			return null;
		}
		return go.GetComponent<T> ();
	}

	/// <summary>
	/// Depth first, in child order: the first object named name below root (root itself excluded).
	/// </summary>
	public static GameObject FindGameObjectByNameInAllChildren(GameObject root, string name)
	{
		Transform trans = root.transform;
		for (int i = 0; i < trans.childCount; i++) {
			GameObject child = trans.GetChild (i).gameObject;
			if (child.name == name) {
				return child;
			}
			GameObject found = FindGameObjectByNameInAllChildren (child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// A direct child of root named name, or null.
	/// </summary>
	public static GameObject FindGameObjectByName(GameObject root, string name)
	{
		Transform trans = root.transform;
		for (int i = 0; i < trans.childCount; i++) {
			if (trans.GetChild (i).name == name) {
				return trans.GetChild (i).gameObject;
			}
		}
		return null;
	}

	public static GameObject InstantiatePrefab(string path)
	{
		return Instantiate (Resources.Load<GameObject> (path));
	}

	/// <summary>
	/// The prefab's own position, rotation and scale are kept in the parent's space.
	/// </summary>
	public static GameObject InstantiatePrefab(string path, GameObject parent)
	{
		GameObject go = InstantiatePrefab (path);
		go.transform.SetParent (parent.transform, false);
		return go;
	}

	public static GameObject InstantiatePrefab(string path, Vector3 localPosition, Quaternion localRotation, GameObject parent)
	{
		GameObject go = InstantiatePrefab (path, parent);
		go.transform.localPosition = localPosition;
		go.transform.localRotation = localRotation;
		return go;
	}

	/// <summary>
	/// Moves every object under go (go included) that carries a Renderer to the named layer.
	/// </summary>
	public static void SetAllRenderersLayer(GameObject go, string layerName)
	{
		int layer = LayerMask.NameToLayer (layerName);
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer> (true)) {
			renderer.gameObject.layer = layer;
		}
	}

	#endregion

	#region Phone

	private static AndroidJavaClass sUBridgeJavaClass = null;
	/// <summary>
	/// The Java bridge class, resolved once; NCUtils and Common call it too.
	/// </summary>
	internal static AndroidJavaClass UBridgeJavaClass
	{
		get {
			if (sUBridgeJavaClass == null) {
				sUBridgeJavaClass = new AndroidJavaClass ("wj.utils.UBridge");
			}
			return sUBridgeJavaClass;
		}
	}

	private static WJUtils sReceiver = null;
	/// <summary>
	/// The object the bridge answers to, made on first use and kept across scene loads.
	/// </summary>
	private static WJUtils Receiver
	{
		get {
			if (sReceiver == null) {
				GameObject go = new GameObject ("WJUtils");
				DontDestroyOnLoad (go);
				sReceiver = go.AddComponent<WJUtils> ();
			}
			return sReceiver;
		}
	}

	public static bool IsAdsVisible()
	{
		return UBridgeJavaClass.CallStatic<bool> ("isBannerVisible");
	}

	public static void ShowAds(int position)
	{
		UBridgeJavaClass.CallStatic ("showBanner", position);
	}

	public static void HideAds()
	{
		UBridgeJavaClass.CallStatic ("hideBanner");
	}

	/// <summary>
	/// A native action by number, e.g. 16 for the back key.
	/// </summary>
	public static void CallAction_Void(int action, string parameter)
	{
		UBridgeJavaClass.CallStatic ("callAction_Void", action, parameter);
	}

	public static void RegisterNotification()
	{
		UBridgeJavaClass.CallStatic ("registerNotification");
	}

	/// <summary>
	/// The flag has no counterpart on the bridge.
	/// </summary>
	public static bool IsGetFreeRewardVideoReady(bool flag)
	{
		return UBridgeJavaClass.CallStatic<bool> ("isRewardVideoReady");
	}

	/// <summary>
	/// Plays a rewarded video; its close comes back to OnRewardVideoClose on the receiver object.
	/// The flag has no counterpart on the bridge.
	/// </summary>
	public static void PlayGetFreeRewardVideo(string key, bool flag)
	{
		UBridgeJavaClass.CallStatic ("playRewardVideo", Receiver.name, "OnRewardVideoClose", key);
	}

	/// <summary>
	/// The bridge's message "key,rewarded", e.g. "anythings,1".
	/// </summary>
	public void OnRewardVideoClose(string message)
	{
		int comma = message.LastIndexOf (',');
		string key = message.Substring (0, comma);
		int rewarded = int.Parse (message.Substring (comma + 1));
		if (OnGetFreeRewardVideoClose != null) {
			OnGetFreeRewardVideoClose (key, rewarded);
		}
	}

	#endregion
}
