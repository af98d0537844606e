// Stands in for Prime31's Google in-app billing product description (listed by queryInventorySucceededEvent).
// No store is reachable here, so no product details are ever known and none is made.
public class GoogleSkuInfo
{
}
