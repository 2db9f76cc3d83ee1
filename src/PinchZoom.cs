using UnityEngine;

public class PinchZoom : MonoBehaviour {

    public Camera selectedCamera;

    public float perspectiveZoomSpeed = 0.5f; // The rate of change of the field of view in perspective mode.

    public float orthoZoomSpeed = 0.5f; // The rate of change of the orthographic size in orthographic mode.

    public float speed = 0.1f;

    public float MINSCALE = 2;
    public float MAXSCALE = 5;

    public float minPinchSpeed = 5.0f;

    public float varianceInDistances = 5.0f;

    /// <summary>
    /// Zooms in fixed steps of speed per frame. Only the direction of the pinch matters, and
    /// orthographicSize stays within [0.4, 2].
    /// </summary>
    void Update() {

        if (Input.touchCount == 2) {

            if (Input.GetTouch(0).phase == TouchPhase.Moved) {

                if (Input.GetTouch(1).phase == TouchPhase.Moved) {

                    float difference = 0;

                    Vector2 curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;

                    // Works out where both fingers were last frame by taking away this frame's
                    // delta.
                    Vector2 prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition));

                    difference = curDist.magnitude - prevDist.magnitude;

					// A negative change means the fingers came together; no change leaves the zoom as is.
					if (difference < 0) {

						selectedCamera.orthographicSize = Mathf.Clamp(selectedCamera.orthographicSize + 1.0f * speed, 0.4f, 2f);

					} else if (difference > 0) {
						selectedCamera.orthographicSize = Mathf.Clamp(selectedCamera.orthographicSize - 1.0f * speed, 0.4f, 2f);
					}
                }
            }

        }
    }
}
