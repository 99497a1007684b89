// Stand-in for 2D Toolkit: tk2dUIScrollableArea, scrolls its content container along one axis.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public enum Axes { XAxis, YAxis }

    public Axes scrollAxes = Axes.YAxis;
    public GameObject contentContainer;
    float percent;

    public float ContentLength { get; set; }
    public float VisibleAreaLength { get; set; }

    // Scroll percent 0..1; the host's scroll command sets it (src subscribes to no scroll event).
    public float Value
    {
        get { return percent; }
        set { SetScrollPercentWithoutEvent(value); }
    }

    // Moves the content as a drag would: left along x, up along y (items are laid out rightwards / downwards).
    public void SetScrollPercentWithoutEvent(float newScrollPercent)
    {
        percent = Mathf.Clamp01(newScrollPercent);
        float d = percent * Mathf.Max(0, ContentLength - VisibleAreaLength);
        Vector3 p = contentContainer.transform.localPosition;
        if (scrollAxes == Axes.XAxis) p.x = -d; else p.y = d;
        contentContainer.transform.localPosition = p;
    }
}
