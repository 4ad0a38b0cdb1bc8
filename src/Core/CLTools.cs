/// <summary>
/// Imported by DataMng.cs with using static; none of its members is used.
/// </summary>
public static class CLTools
{
}
