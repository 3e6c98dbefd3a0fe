// Stand-in for Unibill's set-up behaviour (billing plug-in, not served here): it initialises the
// store at Start; Resources/Unibill.prefab holds it.
using UnityEngine;

public class UnibillDemo : MonoBehaviour
{
    void Start()
    {
        Unibiller.Initialise();
    }
}
