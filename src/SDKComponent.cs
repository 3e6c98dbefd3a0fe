/*
 * Base class whose empty virtual hooks let subclasses react to refreshes, social posts, purchases
 * and rewarded ads.
 */
using UnityEngine;

public class SDKComponent : MonoBehaviour {

	public virtual void FreashData() {
	}

	public virtual void TwPostSucceeded() {
	}

	public virtual void FBPostSucceeded() {
	}

	public virtual void BuySucceeded() {
	}

    public virtual void OnRewardAdCompleted() {
    }

}
