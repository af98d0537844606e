/// <summary>
/// Kind of a UIImoticon; nothing in the scripts sets or reads it.
/// </summary>
public enum EImoticonType
{
}
