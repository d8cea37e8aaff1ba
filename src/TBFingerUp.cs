/*
 * Like the finger-down component, but also stores how long the finger was held; all three values
 * are set before the event and message so handlers read them, and it always returns true.
 */
using UnityEngine;

[AddComponentMenu("FingerGestures/Toolbox/FingerUp")]
public class TBFingerUp : TBComponent
{
    public event EventHandler<TBFingerUp> OnFingerUp;

    public Message message = new Message("OnFingerUp");

    float timeHeldDown = 0;
    public float TimeHeldDown
    {
        get { return timeHeldDown; }
        private set { timeHeldDown = value; }
    }

    public bool RaiseFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        FingerIndex = fingerIndex;
        FingerPos = fingerPos;
        TimeHeldDown = timeHeldDown;

        if (OnFingerUp != null)
            OnFingerUp(this);

        Send(message);

        return true;
    }


}
