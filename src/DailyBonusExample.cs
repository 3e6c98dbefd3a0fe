/*
 * Testing helpers for a daily bonus: one spawns the bonus canvas, the other rewrites saved prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonusExample : MonoBehaviour
{

    public int d;
    public void OnOpen()
    {
        Instantiate(Resources.Load("DailyBonusCanvas"));
    }
    public void OneDayLater()
    {
        // d rises per call: with d 0, today; next call, yesterday.
        DateTime time = System.DateTime.Now.AddDays(- (d++));
        PlayerPrefs.SetInt("HasGotReward", 0);

        PlayerPrefs.SetInt("NowDay", time.DayOfYear);
        Debug.Log("OneDayLater");
    }
}
