// Stand-in for the Android in-app billing plugin: logs each call; every purchase answers unpaid.
using UnityEngine;

public static class IABAndroid {
	public static void init(string key) {
		Debug.Log("IABAndroid.init(" + key + ")");
	}

	/// <summary>
	/// Only logs and reports the purchase unpaid; the real plugin opens a store purchase.
	/// </summary>
	public static void purchaseProduct(string productId) {
		Debug.Log("IABAndroid.purchaseProduct(" + productId + ")");
		NotPaid(productId);
	}

	public static void purchaseProduct(string productId, string developerPayload) {
		Debug.Log("IABAndroid.purchaseProduct(" + productId + ", " + developerPayload + ")");
		NotPaid(productId);
	}

	public static void restoreTransactions() {
		Debug.Log("IABAndroid.restoreTransactions()");
	}

	public static void enableLogging(bool shouldEnable) {
		Debug.Log("IABAndroid.enableLogging(" + shouldEnable + ")");
	}

	public static void stopBillingService() {
		Debug.Log("IABAndroid.stopBillingService()");
	}

	private static void NotPaid(string productId) {
		Debug.Log("IABAndroid: purchase of " + productId + " not paid");
	}
}
