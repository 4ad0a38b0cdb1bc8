using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Behaves as a plain HorizontalLayoutGroup; Start and Update do nothing.
/// </summary>
public class FixWidthLayout : HorizontalLayoutGroup
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
