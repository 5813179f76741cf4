// Stand-in for the touch-input asset's flick event: only the members that GameMain reads. Nothing in the
// game raises this event.
using System;

public enum FlickDirection { Up, Down, Left, Right }

public class FlickEventArgs : EventArgs
{
    public FlickDirection Direction { get; set; }
    public float Speed { get; set; }
    public float Acceleration { get; set; }
    public float ElapsedTime { get; set; }
}
