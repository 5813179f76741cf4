// Stand-in for the touch-input asset's event types: only the members that GameMain reads. Nothing in the
// game raises these events.
using System;
using UnityEngine;

public class CustomInput
{
    public Vector2 ScreenPosition { get; set; }
    public Vector2 DeltaPosition { get; set; }
}

public class CustomInputEventArgs : EventArgs
{
    public CustomInput Input { get; set; }
}
