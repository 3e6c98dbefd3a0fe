/*
 * Shows the user's money, polling the main user data every half second through an override of the
 * base class's update coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class moneyShow : NumberShowWithAnim
{
    public enum moneyType
    {
        money,
    }
    public moneyType _moneyType;
    public moneyShow() : base()
    {
    }
    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override IEnumerator DoUpdate()
    {
        // Refreshes once before the first wait so a value shows at once.
        FreashCoins(Main.Sington().GetUserData().money);
        while (true)
        {
            // At a TimeManager scale of zero the wait counts real seconds, so polling keeps going.
            if (TimeManager.scale == 0)
            {
                yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
            FreashCoins(Main.Sington().GetUserData().money);
        }
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
}
