/*
 * Checks how an inventory places items: potions of one kind merge into a single slot, adding the
 * same item object twice yields -1, and swords each take their own slot.
 */
using Xunit;

public class ItemRuleTests : GameTest
{
	[Fact]
	public void StackableItemsMergeAndHeroItemsTakeTheirOwnSlot()
	{
		Inventory inventory = new Inventory("test ", 4);
		ItemData first = new ItemData(ItemID.HealthPotion);
		first.amount = 2;
		ItemData second = new ItemData(ItemID.HealthPotion);
		second.amount = 5;
		int slot = inventory.AddItem(first);
		// The second potion joins the first's slot, so its amount becomes 2 + 5 = 7.
		Assert.Equal(slot, inventory.AddItem(second));
		Assert.Equal(7, inventory.GetItem(slot).amount);
		Assert.Equal(-1, inventory.AddItem(first));

		ItemData sword = new ItemData(ItemID.Sword);
		ItemData sword2 = new ItemData(ItemID.Sword);
		Assert.NotEqual(inventory.AddItem(sword), inventory.AddItem(sword2));
		Assert.False(ItemData.IsStackableItem(ItemID.Sword));
		Assert.Equal(ItemType.Potion, ItemData.GetItemType(ItemID.HealthPotion));
	}
}
