using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number on the Text of its object. FreashCoins rolls the shown number to a new value over
/// rollTime real seconds, so it runs while the game is paused too.
/// </summary>
public class NumberShowWithAnim : MonoBehaviour
{
    public float rollTime = 0.3f;

    private bool hasNumber = false;
    private int fromNumber, targetNumber, shownNumber;
    private float rollStartTime;

    public virtual void OnEnable()
    {
        StartCoroutine(DoUpdate());
    }

    public virtual void OnDisable()
    {
        StopAllCoroutines();
    }

    public virtual IEnumerator DoUpdate()
    {
        yield break;
    }

    public void FreashCoins(int value)
    {
        // The first number shows at once; later ones roll from the number on screen.
        fromNumber = hasNumber ? shownNumber : value;
        hasNumber = true;
        targetNumber = value;
        rollStartTime = Time.realtimeSinceStartup;
        Show(fromNumber);
    }

    void Update()
    {
        if (shownNumber == targetNumber)
            return;
        float t = (Time.realtimeSinceStartup - rollStartTime) / rollTime;
        Show(t >= 1 ? targetNumber : fromNumber + (int)((targetNumber - fromNumber) * t));
    }

    private void Show(int number)
    {
        shownNumber = number;
        Text text = GetComponent<Text>();
        if (text != null)
            text.text = number.ToString();
    }
}
