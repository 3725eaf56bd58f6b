using UnityEngine;

/// <summary>
/// The steering wheel, beside the GUITexture named "Steering". angle is its turn in degrees,
/// clockwise positive: a touch that begins on the wheel turns it as the finger goes round the
/// wheel's centre, up to 357 either way so that angle * 0.0028 stays within 1. With no touch on
/// it, the wheel is back at 0.
/// </summary>
public class rotatingGuiTexture : MonoBehaviour
{
	public float angle;
	int fingerId = -1;
	float lastFingerAngle;

	void Update ()
	{
		// Like ButtonInput, only the first two touches are checked.
		bool held = false;
		for (int i = 0; i < Input.touchCount && i < 2; i++)
		{
			Touch touch = Input.GetTouch (i);
			if (fingerId == -1 && touch.phase == TouchPhase.Began && guiTexture.HitTest (touch.position))
			{
				fingerId = touch.fingerId;
				lastFingerAngle = FingerAngle (touch.position);
			}
			if (touch.fingerId == fingerId && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				held = true;
				// Screen angles grow anticlockwise, so the wheel turns the other way round.
				float fingerAngle = FingerAngle (touch.position);
				angle = Mathf.Clamp (angle - Mathf.DeltaAngle (lastFingerAngle, fingerAngle), -357, 357);
				lastFingerAngle = fingerAngle;
			}
		}
		if (!held)
		{
			fingerId = -1;
			angle = 0;
		}
	}

	float FingerAngle (Vector2 position)
	{
		Rect wheel = guiTexture.GetScreenRect ();
		return Mathf.Atan2 (position.y - (wheel.y + wheel.height / 2), position.x - (wheel.x + wheel.width / 2)) * Mathf.Rad2Deg;
	}
}
