/*
 * A UI button that asks the SDK manager to restore purchases on pointer release, and deactivates
 * itself at Start when hideButtonOnAndroid is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RestorePurchaseButton : MonoBehaviour, IPointerUpHandler {

	public bool hideButtonOnAndroid = true;

	public void Start() {
		if (hideButtonOnAndroid) {
			gameObject.SetActive(false);
		}
	}

	public void OnPointerUp(PointerEventData eventData) {
		SDKManager.Instance().RestoreTransactions();
	}
}
