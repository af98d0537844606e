/// <summary>
/// Same values as the EUnitID structure ids (UIDS_*), which are cast to it; the names are sprite
/// and localization keys.
/// </summary>
public enum BuildingID
{
	EternianCastle = 3000,
	RoninInn,
	Graveyard,
	MotherTree,
	Museum,
	Ganesh,
	Monastery,
	TaoSchool,
	MachineCity,
	SpartanCamp,
	SentryGuardBarrack,
	OutwardNexus,
	Schooner,
	DoraLab,
	AuraTemple,
	MonkeyComplex,
	Union,
	OgreCamp,
	NorthernFortress,
	CowKingTower,
	Tenshu,
	WitchTower,
	NeoMachineCity,
	AzraelTemple,
	DarkNexus,

	EternianBarrack,
	DungeonSpawn,
}
