/// <summary>
/// The explorer on the street; UiItemGameTanXian is his marker.
/// </summary>
public class ManTanXian : MoveBase
{
}
