/// <summary>
/// The courier on the street; UiItemGameKuaiDi is his marker.
/// </summary>
public class ManKuaiDi : MoveBase
{
}
