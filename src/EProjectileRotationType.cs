/// <summary>
/// Spin axis of a projectile with localRotation: its flight direction, or localRotateCustomAxis.
/// </summary>
public enum EProjectileRotationType
{
	PRT_CENTER = 0,
	PRT_CUSTOM_AXIS = 1,
}
