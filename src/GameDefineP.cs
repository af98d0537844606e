/// <summary>
/// Gives the turn-based editor mode the same value as ClGame's interior mode.
/// </summary>
public static class GameDefineP
{
	public static class TurnBased_Mode { public const ClGame.EDITOR_MODE TM_TURNBASED = ClGame.TBMode.TB_MODE_INTERIOR; }
}
