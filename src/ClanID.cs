/// <summary>
/// Stored as an int in saves and shown in declaration order; the names are localization keys.
/// The first seventeen follow their buildings (BuildingID) in order, the challenge clans come after.
/// </summary>
public enum ClanID
{
	Eternian,
	SwordOfInvincibility,
	Undeads,
	Beasts,
	SoulAcademy,
	SpaceMarines,
	Citadel,
	KunlunClan,
	EVEClones,
	Spartans,
	CorruptedAngels,
	Psyonic,
	Pirates,
	AIEnforcement,
	AURATemple,
	ElectricMonkeys,
	Yakuza,

	Ogres,
	Berserkers,
	CountDivision,
	AncientGuards,
	WitchTroops,
	NewCyborgs,
	DeamonTroop,
}
