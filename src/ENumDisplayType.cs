/// <summary>
/// Kind of a UINumDisplay; nothing in the scripts sets or reads it (UITEXTTYPE is used instead).
/// </summary>
public enum ENumDisplayType
{
}
