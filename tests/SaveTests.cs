using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void PlayerDataRoundTripsThroughPlayerPrefs()
	{
		PlayerData saved = new PlayerData("Collection");
		saved.gold = 1234;
		saved.AddClanData(ClanID.Pirates);
		saved.AddClanData(ClanID.Spartans);
		saved.AddBuildingData(new BuildingData(BuildingID.Schooner));
		saved.AddHeroData(HeroID.DragonKnight);
		saved.AddHeroData(HeroID.Sirena);
		saved.AddMinionData(new MinionData(MinionID.SteelKnight));
		ItemData potion = new ItemData(ItemID.HealthPotion);
		potion.amount = 3;
		saved.inventory.AddItem(potion);
		saved.Save();

		PlayerData loaded = new PlayerData("Collection");
		loaded.Load();
		Assert.Equal(1234, loaded.gold);
		Assert.True(loaded.GoldCheck());
		Assert.NotNull(loaded.GetClanData(ClanID.Pirates));
		Assert.NotNull(loaded.GetClanData(ClanID.Spartans));
		Assert.NotNull(loaded.GetBuildingData(BuildingID.Schooner));
		Assert.True(loaded.HasHero(HeroID.DragonKnight));
		Assert.True(loaded.HasHero(HeroID.Sirena));
		Assert.Single(loaded.GetMinionDatas(MinionID.SteelKnight));
		Assert.Equal(3, loaded.inventory.GetItem(ItemID.HealthPotion).amount);
	}
}
