// Stands in for the native answer of the carrier billing SDKs (CmBillingAndroidDemo, mmbilling): the SDK reports a
// purchase's outcome by a message sent to the scripts, which the store page receives as SuccessCash, FailedCash or
// FailedCashWithReason(string). Billing answers unpaid here, so every order is answered with FailedCashWithReason.
using UnityEngine;

static class CarrierBillingAnswer
{
	public static void Unpaid(string productId)
	{
		Object[] objects = Object.FindObjectsOfType(typeof(GameObject));
		foreach (Object obj in objects)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.SendMessage("FailedCashWithReason", "billing unavailable: " + productId + " not paid", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
