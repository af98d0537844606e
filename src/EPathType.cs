/// <summary>
/// Path flags of a small tile, one bit per hex digit like EUnitType. Object, structure and door
/// bits make up MobileUnit.BlockWallOrDoorMask (0x10110000); a tile's flags are saved as an int in
/// the .TileInfo file. The later names are the ones other code sets or clears the same bits with.
/// </summary>
public enum EPathType
{
	PT_DIRT = 0,
	PT_BLOCK_MOVE = 0x00001000,
	PT_BLOCK_OBJ = 0x00010000,
	PT_BLOCK_STRUCTURE = 0x00100000,
	PT_BLOCK_UNIT = 0x01000000,
	PT_BLOCK_DOOR = 0x10000000,
	PT_BLOCK_STATIC_MASK = PT_BLOCK_OBJ | PT_BLOCK_STRUCTURE | PT_BLOCK_DOOR,
	PT_BLOCK_ALL_MASK = PT_BLOCK_STATIC_MASK | PT_BLOCK_UNIT,

	AddedByMinon = PT_BLOCK_STRUCTURE,
	PT_TURRET = PT_BLOCK_STRUCTURE,
	PT_BUILDING = PT_BLOCK_STRUCTURE,
	PT_NEXUS = PT_BLOCK_STRUCTURE,
	PATH_OBSTACLE_UNIT = PT_BLOCK_UNIT,
	PT_RED_UNIT = PT_BLOCK_UNIT,
	PT_BLUE_UNIT = PT_BLOCK_UNIT,
}
