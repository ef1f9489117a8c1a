/*
 * Base behaviour for screens: Unity lifecycle messages forward to virtual Super methods that
 * subclasses override, Start begins a two-second poll that shows a banner ad at mAdPos, destroy
 * stops every tween and 2D sound effect, and Escape calls a host action unless a scene is loading.
 */
using System;
using UnityEngine;
using DG.Tweening;
public class PBase : MonoBehaviour 
{
	protected Common.AdsPosition mAdPos = Common.AdsPosition.Bottom;
	#region 生命周期
	private void Awake()
	{
		SuperAwake ();
	}
	private void Start()
	{
		SuperStart ();
	}
	private void OnDestroy()
	{
		SuperDestroy ();
	}
	protected virtual void SuperAwake()
	{
	}
	protected virtual void SuperStart()
	{
		// A subclass that overrides SuperStart without calling base loses this ad polling.
		InvokeRepeating ("OnBannerShow",2,2);
	}
	protected virtual void SuperDestroy()
	{
		DOTween.KillAll (false);
		WJSound2D.StopAllEffect ();
	}
	private void LateUpdate()
	{
		//安卓返回或者键盘的esc（返回）键点击时,响应退出
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (!LoadingScene.IsLoading) 
			{
				WJUtils.CallAction_Void (16, String.Empty);
			}
		}
	}
	#endregion
	protected void OnBannerShow()
	{
		if (!WJUtils.IsAdsVisible ()) {
			ShowAds ();
		}
	}
	private void ShowAds()
	{
		Common.ShowAds (mAdPos);
	}
	private void HideAds()
	{
		WJUtils.HideAds ();
	}
}
