using System;
using UnityEngine;

namespace WelbeVel
{
    /// <summary>
    /// The game's store page, filled in the inspector, and the saved rate-me switch.
    /// </summary>
    [Serializable]
    public class AppInfos
    {
        public string rateUrl = "https://play.google.com/store/apps";

        public bool IsRatemeDisabled
        {
            get { return PlayerPrefs.GetInt("IsRatemeDisabled", 0) == 1; }
            set { PlayerPrefs.SetInt("IsRatemeDisabled", value ? 1 : 0); }
        }

        public void ShowGameRatePage()
        {
            Application.OpenURL(rateUrl);
        }

        public void ResetRateme()
        {
            IsRatemeDisabled = false;
        }
    }
}
