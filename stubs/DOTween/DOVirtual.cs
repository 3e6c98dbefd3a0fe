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

        public static void DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            if (host == null) host = new GameObject("[DOTween]").AddComponent<Host>();
            host.StartCoroutine(Wait(delay, callback, ignoreTimeScale));
        }

        static IEnumerator Wait(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            float end = (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) + delay;
            while ((ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) < end) yield return null;
            callback();
        }
    }
}
