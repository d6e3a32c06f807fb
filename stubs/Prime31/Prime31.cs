// Stand-in for the Prime31 store plugins (Google Play and Amazon in-app billing). Billing is not rebuilt: there is
// no store here, so every purchase answers unpaid, and no setting changes that.
using System;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku) { Console.WriteLine("[store] Google Play is not here: the purchase of " + sku + " did not go through"); }
}

public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] skus) { AmazonIAPManager.ItemDataRequestFailed(); }
	public static void initiatePurchaseRequest(string sku) { AmazonIAPManager.PurchaseFailed(sku); }
}

public static class AmazonIAPManager
{
	public static event Action itemDataRequestFailedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
	public static event Action purchaseUpdatesRequestFailedEvent;
	public static event Action<bool> onSdkAvailableEvent;
	public static event Action<string> onGetUserIdResponseEvent;

	internal static void ItemDataRequestFailed() { if (itemDataRequestFailedEvent != null) itemDataRequestFailedEvent(); }
	internal static void PurchaseFailed(string sku) { if (purchaseFailedEvent != null) purchaseFailedEvent(sku); }
}

public class AmazonReceipt
{
	public string sku;

	public override string ToString() { return "sku: " + sku; }
}
