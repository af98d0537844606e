// Stands in for Prime31's Google in-app billing purchase record (handed to GoogleIABManager's purchase events).
// Billing answers unpaid here, so none is ever handed over.
public class GooglePurchase
{
	public GooglePurchase(string productId)
	{
		this.productId = productId;
	}

	public string productId { get; private set; }

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId;
	}
}
