/*
 * Tracks whether Google Play billing is available and lets purchases through only when it is. The
 * component follows the billing events while enabled and starts billing in Start. It keeps the
 * answer in a static flag shared by every instance, so purchaseProduct returns false, without
 * asking billing, until billingSupportedEvent fires and again after billingNotSupportedEvent.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour {
	private static bool billingSupported;
	
	void OnEnable() {
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
	}
	
	void OnDisable() {
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
	}
	
	void Start() {
		// the app's store key is not in this source
		GoogleIAB.init("");
	}
	
	void billingSupportedEvent() {
		billingSupported = true;
	}
	
	void billingNotSupportedEvent(string error) {
		Debug.Log("billingNotSupportedEvent: " + error);
		billingSupported = false;
	}
	
	public static bool purchaseProduct(string productId) {
		if(!billingSupported)
		{
			return false;
		}
		GoogleIAB.purchaseProduct(productId);
		return true;
	}
}
