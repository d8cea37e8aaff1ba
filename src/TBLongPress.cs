/*
 * Stores the finger index and position, then raises OnLongPress and sends the OnLongPress message
 * by default; the press is always reported as handled.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/LongPress")]
public class TBLongPress : TBComponent
{
    public event EventHandler<TBLongPress> OnLongPress;

    public Message message = new Message("OnLongPress");

    public bool RaiseLongPress(int fingerIndex, Vector2 fingerPos)
    {
        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnLongPress != null)
            OnLongPress(this);

        Send(message);

        return true;
    }
}
