/// <summary>
/// Item ranks, compared with ItemData.rank (1 to ItemData.MaxRank).
/// </summary>
public static class ItemRank
{
	public const int Epic_D = ItemData.MaxRank;
}
