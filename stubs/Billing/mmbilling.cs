// Stands in for the KT carrier billing component (added by CustomBuild for the KT light build; UIPageBuyConfirm
// orders cash items through Order). Billing answers unpaid: the order fails at once (CarrierBillingAnswer).
using UnityEngine;

public class mmbilling : MonoBehaviour
{
	public static void Order(string pid)
	{
		CarrierBillingAnswer.Unpaid(pid);
	}
}
