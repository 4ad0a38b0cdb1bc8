/*
 * Shrinks the button uniformly to 95% of its size while a pointer is held on it. On release, after
 * the base Button handling, it sets the scale back to exactly 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonScal : Button
{
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        transform.SetLocalScaleX(0.95f);
        transform.SetLocalScaleY(0.95f);
        transform.SetLocalScaleZ(0.95f);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        transform.SetLocalScaleX(1f);
        transform.SetLocalScaleY(1f);
        transform.SetLocalScaleZ(1f);
    }
}
