/*
 * Shows one of two objects depending on whether a rewarded ad is ready, polling readiness every
 * frame and swapping only when it changes. A click plays the ad through the SDK manager when it is
 * ready, and otherwise fires the no-ad event. Completion rechecks readiness and then fires the
 * reward event.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

///<Summary>
///
/// 看视频有两种状态 已经准备好的状态和未准备好的状态
/// 准备 -> 未准备 开始播放视频
/// 未准备 - > 准备 关闭视频
/// 当前未准备时  -> 点击 
/// </Summary>
public class WatchAdWitchTwoStates_FlyReward : SDKComponent
{
	public bool adStateFlag;
	public GameObject availableObject;
	public GameObject noAvailableObject;
	/// <summary>
	/// Compared against adStateFlag each frame; SetAdState syncs it, so the objects are toggled
	/// only on a change.
	/// </summary>
	public bool preAdStateFalg=true;

	public WatchAdButton onNoAvailable = new WatchAdButton();
	public WatchAdButton OnReward = new WatchAdButton();
	void Awake ()
	{
		// Applies the serialized flag before the first readiness poll.
		SetAdState ();
	}
	void Update ()
	{
		CheckVidwoAdPreloadState ();
	}
	[ContextMenu ("CheckVidwoAdPreloadState")]
	public void CheckVidwoAdPreloadState ()
	{
		adStateFlag = SDKManager.Instance ().IsRewardAdReady ();
		if (preAdStateFalg != adStateFlag) {
			SetAdState ();
		}
	}

	[ContextMenu ("SetAdState")]
	public void SetAdState ()
	{	
		if (availableObject != null) {
			availableObject.SetActive (adStateFlag);
		}
		if (noAvailableObject != null) {
			noAvailableObject.SetActive (!adStateFlag);
		}
		preAdStateFalg = adStateFlag;
	}

	public void OnClickWatchVideo ()
	{
		if (adStateFlag) {
			SDKManager.Instance ().WatchRewardAd(this);
		} else {
			if(this.onNoAvailable!=null){
				onNoAvailable.Invoke ();
			}

		}
	}

	public override void OnRewardAdCompleted ()
	{
		CheckVidwoAdPreloadState ();
		if (OnReward != null) {
			OnReward.Invoke ();
		}

	}

	[System.Serializable]
	public class WatchAdButton :UnityEvent
	{
	}
}
