/// <summary>
/// Game features that show an interstitial ad through AdsMgr.ShowMustClose.
/// </summary>
public enum SystemFunction
{
    Box,
}
