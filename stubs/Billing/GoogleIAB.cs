// Stands in for Prime31's Google in-app billing plug-in (UIStoreDescription's Google store path).
// A billing service that answers unpaid: nothing is owned, consuming what is not owned fails with the plug-in's
// message, and the inventory lists only what is owned.
using System.Collections.Generic;

public static class GoogleIAB
{
	internal static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	public static void init(string publicKey)
	{
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			GoogleIABManager.RaiseConsumePurchaseFailed(sku + ": you cannot consume a project that has not been purchased or if you have not first queried your inventory to retreive the purchases.");
			return;
		}
		owned.Remove(purchase);
		GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = owned.FindAll(p => System.Array.IndexOf(skus, p.productId) >= 0);
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}
}
