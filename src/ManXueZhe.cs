/// <summary>
/// The scholar on the street; UiItemGameXueZhe is his marker.
/// </summary>
public class ManXueZhe : MoveBase
{
}
