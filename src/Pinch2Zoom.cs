using UnityEngine;

/// <summary>
/// Two fingers zoom the camera; one moving finger pans this object.
/// </summary>
public class Pinch2Zoom : MonoBehaviour {

	public Camera camera;
	public float perspectiveZoomSpeed = 0.2f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.2f;        // The rate of change of the orthographic size in orthographic mode.
	public float speed = 0.2f;
	void Update()
	{
		// If there are two touches on the device...
		if (Input.touchCount == 2)
			{
				float deltaMagnitudeDiff;
				// Store both touches.
				Touch touchZero = Input.GetTouch(0);
				Touch touchOne = Input.GetTouch(1);

				// Find the position in the previous frame of each touch.
				Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
				Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

				// Find the magnitude of the vector (the distance) between the touches in each frame.
				float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
				float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

				// Find the difference in the distances between each frame.
				deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

				// If the camera is orthographic...
				if (camera.orthographic)
				{
					// ... change the orthographic size based on the change in distance between the touches.
					camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

					// Make sure the orthographic size never drops below zero.
					camera.orthographicSize = Mathf.Max(camera.orthographicSize, 0.1f);
				}
				else
				{
					// Otherwise change the field of view based on the change in distance between the touches.
					camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

					// Clamp the field of view to make sure it's between 0 and 180.
					camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 0.1f, 179.9f);
				}
			}else if(Input.touchCount > 0) {
				// Panning is opposite to the finger's movement so the map follows the finger.
				Touch touch = Input.GetTouch (0);
				 if (touch.phase == TouchPhase.Moved) {
			        // Get movement of the finger since last frame
			        Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
			        // Move object across XY plane
			        transform.Translate (-touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, 0);
			    }
			}
	}
}
