/// <summary>
/// The names are localization keys ("Price_" + currency). Gold comes first, so an item's sale
/// currency left unset pays gold.
/// </summary>
public enum Currency
{
	Gold,
	CEL,	// premium currency, HQ.CEL
	Cash,	// real money, through the store's billing
}
