using UnityEngine;

/// <summary>
/// Turns the player by dragging while GunHanddle's touch is on. The horizontal turn stays within
/// minimumX..maximumX degrees of the facing the player has when it starts (SetPlayerPositionAndRange
/// sets both right after placing it); the vertical turn is inverted when the invert-Y setting is on.
/// gameOver freezes turning and shooting.
/// </summary>
public class FPSController : MonoBehaviour {
	public float minimumX = -60f;
	public float maximumX = 60f;
	public float minimumY = -30f;
	public float maximumY = 30f;
	public float sensitivity = 2f;
	public bool gameOver;

	private GunHanddle _gunHanddle;
	private Quaternion startRotation;
	private float rotationX, rotationY;

	void Start () {
		_gunHanddle = GetComponent<GunHanddle>();
		startRotation = transform.localRotation;
	}

	void Update () {
		if (gameOver || !_gunHanddle.touch)
		{
			return;
		}
		rotationX = Mathf.Clamp(rotationX + Input.GetAxis("Mouse X") * sensitivity, minimumX, maximumX);
		rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * (Constants.isInvertYaxisOn() ? -sensitivity : sensitivity), minimumY, maximumY);
		transform.localRotation = startRotation * Quaternion.Euler(-rotationY, rotationX, 0f);
	}
}
