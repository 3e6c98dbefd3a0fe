using UnityEngine;

namespace WelbeVel
{
    /// <summary>
    /// The rate-me dialog's own component; Instance is the live one.
    /// </summary>
    public class RatemeLevelHandler : MonoBehaviour
    {
        public static RatemeLevelHandler Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        public void OnRatemeDialogClose()
        {
            gameObject.SetActive(false);
            Debug.Log("Rate-me dialog closed");
        }
    }
}
