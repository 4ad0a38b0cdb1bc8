/*
 * Rebuilds this object's layout twice, 0.3 and 0.6 seconds after Start, through Invoke calls that
 * name Hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutRefresh : MonoBehaviour
{
    public float TimeDelay=0.3f;
    private void Start()
    {
        Invoke("Hand",0.3f);
        Invoke("Hand",0.6f);
    }

    private void Update()
    {
    }

    private void Hand()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
   
}
