/*
 * Stores the finger index and position before raising OnFingerDown and sending the message, so
 * handlers read current values; always returns true.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/FingerDown")]
public class TBFingerDown : TBComponent
{
    public event EventHandler<TBFingerDown> OnFingerDown;

    public Message message = new Message("OnFingerDown");

    public bool RaiseFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        FingerIndex = fingerIndex;
        FingerPos = fingerPos;

        if (OnFingerDown != null)
            OnFingerDown(this);

        Send(message);

        return true;
    }
}
