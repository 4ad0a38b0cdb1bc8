/// <summary>
/// Rank tabs, in the order of the rank view's tab index: All shows prosperity, Primo shows the
/// amount earned.
/// </summary>
public enum EmRankType
{
    All,
    Primo,
}
