/*
 * Keeps one message box reachable from anywhere. Instance reuses the cached box, or else finds one
 * in the scene, or else makes one. ShowTip stores the tip and button text on that box, turns its
 * object on and logs both, while CloseMessageBox turns the object off.
 */
using UnityEngine;

namespace WelbeVel
{
    /// <summary>
    /// The game's one message box: found in the scene or made on first use.
    /// </summary>
    public class MessageBox : MonoBehaviour
    {
        public string tip;
        public string button;

        private static MessageBox instance;

        /// <summary>
        /// A cached box whose object was destroyed compares equal to null under Unity's object
        /// equality, so the next call finds or makes another.
        /// </summary>
        public static MessageBox Instance()
        {
            if (instance == null)
                instance = FindObjectOfType<MessageBox>();
            if (instance == null)
                instance = new GameObject(typeof(MessageBox).Name).AddComponent<MessageBox>();
            return instance;
        }

        public static void ShowTip(string tip, string button)
        {
            MessageBox box = Instance();
            box.tip = tip;
            box.button = button;
            box.gameObject.SetActive(true);
            Debug.Log("MessageBox: " + tip + " [" + button + "]");
        }

        public void CloseMessageBox()
        {
            gameObject.SetActive(false);
            Debug.Log("MessageBox closed");
        }
    }
}
