// Stands in for the SK carrier billing component (added by CustomBuild for the SK light build; UIPageBuyConfirm
// orders cash items through Billing). Billing answers unpaid: the order fails at once (CarrierBillingAnswer).
using UnityEngine;

public class CmBillingAndroidDemo : MonoBehaviour
{
	public static void Billing(string pid)
	{
		CarrierBillingAnswer.Unpaid(pid);
	}
}
