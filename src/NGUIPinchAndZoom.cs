/*
 * Pans and pinch-zooms a UI layer by moving and scaling the pivot object, while keeping the
 * scrollable background covering the screen area bounded by the two anchors. Update does nothing
 * on its first call. On its second call it records the edge positions and root scale and
 * subscribes the gesture handlers, and OnDisable unsubscribes them and rewinds that sequence.
 * Drags and pinches move or scale the pivot, then push it back when an edge leak appears. A short
 * flick leaves per-axis momentum that FixedUpdate spends each physics step, reversing and damping
 * it at edges.
 */
using UnityEngine;

public class NGUIPinchAndZoom : MonoBehaviour {
    public GameObject anchorLeft;

    public GameObject anchorTop;

    public float pinchScaleFactor = 0.01f;
    
    public float panningFactor = 1f;

    public float maxZoomIn = 2f;

    public float maxZoomOut = 1f;

    public float momentum = 15f;
    
    public float deceleration = 20f;

    public float edgeBounceDamp = 0.5f;


    /// <summary>
    /// Unsigned speed per axis; the direction of travel comes from the signs of momentumVector.
    /// </summary>
    private Vector2 currentMomentum = Vector2.zero;

    /// <summary>
    /// Last drag step, kept for its signs and its x/y proportion when a flick ends.
    /// </summary>
    private Vector3 momentumVector = Vector3.zero;

        
    public UIPanel panel;

    public Camera uiCamera;
    
    public GameObject scrollableBackground;

    public GameObject pivot;

    public GameObject container;


    /// <summary>
    /// The four edges are read once, in Update's second call; right and bottom are the negated left
    /// and top, so the visible area is symmetric about the origin.
    /// </summary>
    private float screenLeftEdge;

    private float screenRightEdge;

    private float screenTopEdge;

    private float screenBottomEdge;
    
    private float dragStamp;

    /// <summary>
    /// The x scale of the UI camera's parent; background bounds are divided by it so they compare
    /// with the anchor positions.
    /// </summary>
    private float rootScale;
    
    /// <summary>
    /// Setup step: 0 waits a frame, 1 runs setup, and 2 means setup is done so Update returns at
    /// once.
    /// </summary>
    private int updateTick;
    
    /// <summary>
    /// Moves the pivot to the pinch midpoint so that later scaling grows around the fingers.
    /// </summary>
    private void FingerGestures_OnPinchBegin(Vector2 fingerPos1, Vector2 fingerPos2) {

        ResetMomentum();
        
        Vector2 pinchCentreViewPos = (fingerPos1 + fingerPos2) / 2;
     
        Vector3 pinchCentreUIWorldPos = uiCamera.ScreenToWorldPoint( pinchCentreViewPos );

        Vector3 pinchCentreLocalWorldPos = pivot.transform.worldToLocalMatrix.MultiplyPoint( pinchCentreUIWorldPos );

        // Converts the point from pivot-local to parent space by scale and offset alone, ignoring
        // rotation, e.g. local x 10, scale 2, position 5 gives 25.
        Vector3 pinchCentreParentWorldPos =
            new Vector3( pinchCentreLocalWorldPos.x * pivot.transform.localScale.x + pivot.transform.localPosition.x,
                         pinchCentreLocalWorldPos.y * pivot.transform.localScale.y + pivot.transform.localPosition.y,
                         pivot.transform.localPosition.z );

        Vector3 ogContainerPos = container.transform.position;

        pivot.transform.localPosition = pinchCentreParentWorldPos;

        Vector3 newContainerPos = container.transform.position;

        // Puts the container back at its world position from before the pivot moved, so the
        // content does not jump and only the scale origin changes.
        container.transform.position -= ( newContainerPos - ogContainerPos );
    }

    private void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta) {

        // Caps one step at ±10, so with the default factor 0.01 the scale changes by at most 0.1
        // per event.
        if( delta > 10 )
            delta = 10;
        else if( delta < -10 )
            delta = -10;
        
        pivot.transform.localScale += delta * pinchScaleFactor * Vector3.one;

        // Both the clamp and the limits use the x scale, and the scale always stays uniform;
        // maxZoomOut is the smallest allowed scale.
        if (pivot.transform.localScale.x > maxZoomIn) {

            pivot.transform.localScale = maxZoomIn * Vector3.one;

        } else if (pivot.transform.localScale.x < maxZoomOut) {

            pivot.transform.localScale = maxZoomOut * Vector3.one;
        }

        FixEdgeLeaks();
    }

    private void FingerGestures_OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2) {

    }

    private void FingerGestures_OnDragBegin(Vector2 fingerPos, Vector2 startPos) {
        
        ResetMomentum();

        // Start time for the flick test in OnDragEnd, which measures from the start of the drag,
        // not its last move.
        dragStamp = Time.time;
    }

    private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta) {
        
        Vector2 pan = new Vector2(delta.x * panningFactor, 
                                  delta.y * panningFactor);

        pivot.transform.localPosition += new Vector3(pan.x, pan.y, 0);

        momentumVector = Vector3.zero;

        // Undoes only the axis that leaked, so the drag can still slide along an edge.
        if (LeftEdgeLeak() > 0 || RightEdgeLeak() > 0) {

            pivot.transform.localPosition -= new Vector3(pan.x, 0, 0);
        }

        if (TopEdgeLeak() > 0 || BottomEdgeLeak() > 0) {

            pivot.transform.localPosition -= new Vector3(0, pan.y, 0);
        }

        // Stores the full requested pan even if part of it was undone, so a flick still carries
        // its direction.
        momentumVector = new Vector3(pan.x, pan.y, 0);
    }


    private void FingerGestures_OnDragEnd(Vector2 fingerPos) {

        if (Time.time - dragStamp < 0.3f) {
            
            float momentumVectorLength = Mathf.Abs(momentumVector.x) + Mathf.Abs(momentumVector.y);

            // Splits the momentum total between the axes by their share of the L1 length, e.g. pan
            // (3, -1) gives (11.25, 3.75) with momentum 15.
            currentMomentum = new Vector2(momentum*Mathf.Abs(momentumVector.x)/momentumVectorLength, momentum*Mathf.Abs(momentumVector.y)/momentumVectorLength);
        }
    }

    /// <summary>
    /// Reports which edges FixEdgeLeaks corrected; the flags drive the bounce in FixedUpdate.
    /// </summary>
    public struct Leaks {
        public bool left;
        public bool right;
        public bool top;
        public bool bot;
    }

    public Leaks FixEdgeLeaks() {
        
        Leaks leaks = new Leaks();
        
        float leftEdgeLeak = LeftEdgeLeak();

        // Left is tested before right and top before bottom, so each axis gets at most one
        // correction per call.
        if (leftEdgeLeak > 0) {

            leaks.left = true;
            pivot.transform.localPosition -= new Vector3(leftEdgeLeak, 0, 0);

        } else {

            float rightEdgeLeak = RightEdgeLeak();

            if (rightEdgeLeak > 0) {

                leaks.right = true;
                pivot.transform.localPosition += new Vector3(rightEdgeLeak, 0, 0);

            }
        }

        float topEdgeLeak = TopEdgeLeak();

        if (topEdgeLeak > 0) {

            leaks.top = true;
            pivot.transform.localPosition += new Vector3(0, topEdgeLeak, 0);

        } else {

            float bottomEdgeLeak = BottomEdgeLeak();

            if (bottomEdgeLeak > 0) {

                leaks.bot = true;
                pivot.transform.localPosition -= new Vector3(0, bottomEdgeLeak, 0);

            }
        }

        return leaks;
    }
    
    private float LeftEdgeLeak() {
        
        float bkgLeftEdge = NGUIMath.CalculateAbsoluteWidgetBounds(scrollableBackground.transform).min.x / rootScale;

        float leftEdgeLeak = bkgLeftEdge - screenLeftEdge;

        // Ceil plus one keeps a margin of about a unit, e.g. a gap of -0.5 gives 1 (leak) while
        // -1.5 gives 0 (no leak); any positive result counts as a leak.
        return Mathf.Ceil(leftEdgeLeak) + 1;
    }

    private float RightEdgeLeak() {

        float bkgRightEdge = NGUIMath.CalculateAbsoluteWidgetBounds(scrollableBackground.transform).max.x / rootScale;
        
        float rightEdgeLeak = screenRightEdge - bkgRightEdge;

        return Mathf.Ceil(rightEdgeLeak) + 1;
    }

    private float TopEdgeLeak() {

        float bkgTopEdge = NGUIMath.CalculateAbsoluteWidgetBounds(scrollableBackground.transform).max.y / rootScale;

        float topEdgeLeak = screenTopEdge - bkgTopEdge;

        return Mathf.Ceil(topEdgeLeak) + 1;
    }

    private float BottomEdgeLeak() {

        float bkgBottomEdge = NGUIMath.CalculateAbsoluteWidgetBounds(scrollableBackground.transform).min.y / rootScale;

        float bottomEdgeLeak = bkgBottomEdge - screenBottomEdge;

        return Mathf.Ceil(bottomEdgeLeak) + 1;
    }

    private void FixedUpdate() {

        if (currentMomentum.x > 0 || currentMomentum.y > 0) {
            
            Vector3 momentumMove = Vector3.zero;
            
            // Both axes slow by the same amount, e.g. 20 × 0.02 s = 0.4 per step, and an axis
            // whose speed falls to zero or below is set to 0.
            currentMomentum -= deceleration * Time.deltaTime * Vector2.one;

            if (currentMomentum.x > 0) {
            
                if (momentumVector.x > 0) {

                    momentumMove.x = currentMomentum.x;

                } else if (momentumVector.x < 0) {

                    momentumMove.x = -currentMomentum.x;
                }

                // The x step is cleared once it is applied, so the y block below moves only y.
                pivot.transform.localPosition += momentumMove;
                momentumMove.x = 0;

            } else {

                currentMomentum.x = 0;
            }

            if (currentMomentum.y > 0) {

                if (momentumVector.y > 0) {

                    momentumMove.y = currentMomentum.y;

                } else if (momentumVector.y < 0) {

                    momentumMove.y = -currentMomentum.y;
                }

                pivot.transform.localPosition += momentumMove;

            } else {

                currentMomentum.y = 0;
            }

            // The leak is fixed after the move; a corrected axis reverses direction and keeps only
            // edgeBounceDamp of its speed.
            Leaks leaks = FixEdgeLeaks();

            if (leaks.left || leaks.right) {

                momentumVector.x *= -1;
                currentMomentum.x *= edgeBounceDamp;
            }

            if (leaks.top || leaks.bot) {

                momentumVector.y *= -1;
                currentMomentum.y *= edgeBounceDamp;
            }
        }
    }

    private void ResetMomentum() {

        currentMomentum = Vector2.zero;
        momentumVector = Vector3.zero;
    }

    private void Update() {

        if (updateTick == 2)
            return;

        // Setup waits until the second Update, when the anchors are read.
        if (updateTick == 0) {

            updateTick++;

        } else if (updateTick == 1) {

            rootScale = uiCamera.transform.parent.localScale.x;

            screenLeftEdge = anchorLeft.transform.localPosition.x;
            screenRightEdge = -screenLeftEdge;

            screenTopEdge = anchorTop.transform.localPosition.y;
            screenBottomEdge = -screenTopEdge;

            FingerGestures.OnDragBegin += FingerGestures_OnDragBegin;
            FingerGestures.OnDragMove += FingerGestures_OnDragMove;
            FingerGestures.OnDragEnd += FingerGestures_OnDragEnd;

            FingerGestures.OnPinchBegin += FingerGestures_OnPinchBegin;
            FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
            FingerGestures.OnPinchEnd += FingerGestures_OnPinchEnd;
    
            updateTick++;
        }
    }

    /// <summary>
    /// Resetting the tick makes a later re-enable run the setup again, so the edges are read again
    /// and the handlers are subscribed once more.
    /// </summary>
    private void OnDisable() {

        FingerGestures.OnDragBegin -= FingerGestures_OnDragBegin;
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
        FingerGestures.OnDragEnd -= FingerGestures_OnDragEnd;

        FingerGestures.OnPinchBegin -= FingerGestures_OnPinchBegin;
        FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
        FingerGestures.OnPinchEnd -= FingerGestures_OnPinchEnd;

        //reset for next use
        this.updateTick = 0;
    }
}
