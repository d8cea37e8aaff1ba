/*
 * Reacts only to taps whose count equals tapCount, returning false otherwise; with tapCount 2 a
 * single tap is ignored and no event or message is raised.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/Tap")]
public class TBTap : TBComponent
{
    public event EventHandler<TBTap> OnTap;

    public int tapCount = 1;
    public Message message = new Message("OnTap");

    public bool RaiseTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        if (tapCount != this.tapCount)
            return false;

        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnTap != null)
            OnTap(this);

        Send(message);

        return true;
    }
}
