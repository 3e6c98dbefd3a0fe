// Stand-in for the DOTween package (not served here): a delayed call on the engine's clock.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOVirtual
    {
        class Host : MonoBehaviour { }

        static Host host;

        /// <summary>
        /// Returns nothing here, unlike DOTween, whose DelayedCall returns the Tween it schedules.
        /// </summary>
        public static void DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            if (host == null) host = new GameObject("[DOTween]").AddComponent<Host>();
            host.StartCoroutine(Wait(delay, callback, ignoreTimeScale));
        }

        static IEnumerator Wait(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            System.Func<float> now = () => ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
            float end = now() + delay;
            while (now() < end) yield return null;
            callback();
        }
    }
}
