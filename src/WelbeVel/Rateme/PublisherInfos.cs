using System;
using UnityEngine;

namespace WelbeVel
{
    /// <summary>
    /// The publisher's pages, filled in the inspector; the defaults are the sites' front pages.
    /// </summary>
    [Serializable]
    public class PublisherInfos
    {
        public string publisherPageUrl = "https://play.google.com/store/apps";
        public string twitterUrl = "https://twitter.com/";
        public string facebookUrl = "https://www.facebook.com/";

        public void GoToPublisherPage()
        {
            Application.OpenURL(publisherPageUrl);
        }

        public void OpenTwitterWebsite()
        {
            Application.OpenURL(twitterUrl);
        }

        public void OpenFacebookWebsite()
        {
            Application.OpenURL(facebookUrl);
        }
    }
}
