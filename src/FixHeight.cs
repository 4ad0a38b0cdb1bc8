/*
 * Rescales a RectTransform to match the real height of another rect, measured against a design
 * height of 2778 units. It also has helpers that set the height from a screen ratio or from a
 * pixel count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class FixHeight : MonoBehaviour
{
    //按宽度1284适配
    public const float WidthMax = 1284;
    public const float HeightMax = 2778;

    public const float RateMax = HeightMax / WidthMax;

    //不等高度分辨率的比
    public float HeightRate;

    private RectTransform mRectTran;
    public RectTransform RectFixTo;

    // Start is called before the first frame update
    private void Start()
    {
        mRectTran = GetComponent<RectTransform>();
        // This is the design height of RectFixTo's anchor span; anchors 0 to 0.5 give 1389. Both
        // width and height of sizeDelta are scaled by actual/design height, so an actual height of
        // 1200 gives a factor of about 0.864.
        var rectHeight1284 =HeightMax * (RectFixTo.anchorMax.y - RectFixTo.anchorMin.y);
        mRectTran.sizeDelta*=RectFixTo.rect.height/rectHeight1284;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            var rectHeight1284 =HeightMax * (RectFixTo.anchorMax.y - RectFixTo.anchorMin.y);
            var rate = mRectTran.sizeDelta.y / rectHeight1284;
            Debug.Log(rectHeight1284+"=="+RectFixTo.rect.height);
            // Each Space press multiplies the size again, so repeated presses compound the scale.
            mRectTran.sizeDelta*=RectFixTo.rect.height/rectHeight1284;
        }
    }

    void SetSreenHeightRate(float rate)
    {
        mRectTran.sizeDelta =
            new Vector2(mRectTran.sizeDelta.x, (rate * HeightRate / RateMax * HeightMax));
    }

    void SetHeightPixelReal(float h)
    {
        // Converts screen pixels to reference units; with a screen width of 642, a height of 100
        // becomes 200.
        mRectTran.sizeDelta =
            new Vector2(mRectTran.sizeDelta.x, (h * WidthMax / Screen.width));
    }
}
