// Stand-in for FingerGestures: the tap, pinch and drag events, which the host or a test raises.
using System;
using UnityEngine;

/// <summary>
/// Nothing here reads touches or the mouse: each event fires only when its Raise method is called,
/// whereas FingerGestures raises them from the input it detects.
/// </summary>
public static class FingerGestures
{
    public static event Action<Vector2> OnTap;
    public static event Action<Vector2, Vector2> OnDragBegin;
    public static event Action<Vector2, Vector2> OnDragMove;
    public static event Action<Vector2> OnDragEnd;
    public static event Action<Vector2, Vector2> OnPinchBegin;
    public static event Action<Vector2, Vector2, float> OnPinchMove;
    public static event Action<Vector2, Vector2> OnPinchEnd;

    public static void RaiseTap(Vector2 fingerPos) { if (OnTap != null) OnTap(fingerPos); }

    public static void RaiseDragBegin(Vector2 fingerPos, Vector2 startPos) { if (OnDragBegin != null) OnDragBegin(fingerPos, startPos); }

    public static void RaiseDragMove(Vector2 fingerPos, Vector2 delta) { if (OnDragMove != null) OnDragMove(fingerPos, delta); }

    public static void RaiseDragEnd(Vector2 fingerPos) { if (OnDragEnd != null) OnDragEnd(fingerPos); }

    public static void RaisePinchBegin(Vector2 fingerPos1, Vector2 fingerPos2) { if (OnPinchBegin != null) OnPinchBegin(fingerPos1, fingerPos2); }

    public static void RaisePinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) { if (OnPinchMove != null) OnPinchMove(fingerPos1, fingerPos2, delta); }

    public static void RaisePinchEnd(Vector2 fingerPos1, Vector2 fingerPos2) { if (OnPinchEnd != null) OnPinchEnd(fingerPos1, fingerPos2); }
}
