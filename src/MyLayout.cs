/*
 * A vertical layout group that, on every physics step while Once is 0, sets each RectTransform's
 * height to a fifth of its width and then rebuilds the layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLayout : VerticalLayoutGroup
{
    protected override void Start()
    {
    }
    int  Once=0;
    protected override void OnEnable()
    {
    }
    private void FixedUpdate()
    {
        if (Once==0)
        {
            FitChildHeights();
        }
        else
        {
            Once = -1;
        }
    }

    private void FitChildHeights()
    {
        // The list includes this object's own RectTransform, so a width of 500 becomes a height of
        // 100 here too.
        RectTransform[] rectTransforms = GetComponentsInChildren<RectTransform>();
        foreach (var rectTransform in rectTransforms)
        {
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, rectTransform.sizeDelta.x*0.2f);
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
}
