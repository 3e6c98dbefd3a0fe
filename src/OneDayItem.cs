/*
 * Base for one day's entry in a daily bonus: subclasses override the empty hooks, while rewards
 * are given through two events set in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OneDayItem : MonoBehaviour
{
    [Header("一般奖励内容")]
    public UnityEvent todayReward;
    [Header("看广告额外奖励内容")]
    public UnityEvent watchADsReward;
    public virtual void Int() { }
    /// <summary>
    /// Default gives nothing and runs the callback at once; null callback is skipped.
    /// </summary>
    public virtual void GetNomalReward(Action callBack=null) {
        callBack?.Invoke ();
    }
    public virtual void GetADsReward(Action callBack = null) {

        callBack?.Invoke();
    }
    public virtual void SetGetNomalReward(bool isNomal = true) { }
    public virtual void SetWatchAds() { }
    public virtual void SetToHasGet() { }
    public virtual void SetTodayChoosed() { }
    /// <summary>
    /// Flags are independent, so one call can fire both events; defaults fire only the normal
    /// reward, and an unassigned event is skipped.
    /// </summary>
    public virtual void InvokeRewardEvent(bool nomalReward=true,bool watchAdsReward = false) {
        if (nomalReward)
        {
            if (todayReward != null)
                todayReward.Invoke();
        }
        if (watchAdsReward)
        {
            if (watchADsReward != null)
                watchADsReward.Invoke();
        }

    }
}
