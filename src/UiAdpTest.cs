/*
 * Every frame, sets this node's height from its Image sprite's aspect ratio and logs the size. For
 * example, a 200×100 sprite at width 300 gives a height of 150.
 */
using UnityEngine;

public class UiAdpTest : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        var adpNodeSize = GetComponent<RectTransform>().sizeDelta;
        var rec = GetComponent<UnityEngine.UI.Image>().sprite.rect;
        var rate = rec.height / rec.width;

        adpNodeSize.y = adpNodeSize.x * (rate);
        Debug.LogError(adpNodeSize);
       
        GetComponent<RectTransform>().sizeDelta = adpNodeSize;
    }
}
