/// <summary>
/// Where an animation's particle effect is placed: on the bone, at the bone's world position, or at
/// the skill's ground position. The Once kinds fire once per animation play; ParentOnce_Destroy
/// also removes its event after the first spawn.
/// </summary>
public enum EPSpawnType
{
	Parent,
	World,
	Ground,
	ParentOnce,
	WorldOnce,
	GroundOnce,
	ParentOnce_Destroy,
}
