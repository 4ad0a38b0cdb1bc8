/// <summary>
/// The tycoon on the street; UiItemGameTuHao is his marker.
/// </summary>
public class ManTuHao : MoveBase
{
}
