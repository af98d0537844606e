/// <summary>
/// The editor's camera toolbar index {"Iso", "Front", "Side", "Free"} is cast to this enum.
/// </summary>
public enum ClCameraState
{
	CLCAM_ISO = 0,
	CLCAM_FRONT = 1,
	CLCAM_SIDE = 2,
	CLCAM_FREE = 3,
}
