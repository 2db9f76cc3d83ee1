/*
 * Keeps this UI object over a tk2d camera anchor by converting the anchor's pixel offset and the
 * iso view's scale into UIRoot units each frame.
 */
using UnityEngine;

public class eIsoFollower : MonoBehaviour
{
    public  UIRoot               root;
    public  tk2dCameraAnchor     target;

    private Transform           isoView;
    private float               screenFactor;

    private void Start()
    {
        // Computed once, so a later screen size change is not picked up.
        screenFactor = (float)root.activeHeight / (float)Screen.height;

        isoView = gState.world.isoView.transform;
    }

    private void Update()
    {
        transform.localPosition = target.AnchorOffsetPixels * screenFactor;

        transform.localScale = isoView.localScale * screenFactor;
    }
}
