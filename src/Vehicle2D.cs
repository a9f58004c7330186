using UnityEngine;

/// <summary>
/// The truck's drive. V2DInputController sets the wheel torque and the tilt; each physics step turns the torque
/// into a push along the truck's own forward (x) axis and the tilt into a turn about z.
/// </summary>
public class Vehicle2D : MonoBehaviour
{

	// The wheels push with torque / wheelRadius: 1500 / 0.5 = 3000 N, which moves a 1000 kg truck at 3 m/s².
	public float wheelRadius = 0.5f;
	// Radians a second at full tilt: half a turn, so a flip held for about two seconds turns the truck over.
	public float flipSpeed = 3.14f;
	private float torque;
	private float tilt;

	public void SetTorque (float newTorque)
	{
		torque = newTorque;
	}

	public void SetTilt (float newTilt)
	{
		tilt = newTilt;
	}

	void FixedUpdate ()
	{
		Rigidbody body = GetComponent<Rigidbody> ();
		body.AddForce (transform.right * (torque / wheelRadius));
		// A front flip (tilt 1) tips the nose down, a turn clockwise about z; a back flip lifts it.
		body.angularVelocity = new Vector3 (0, 0, -tilt * flipSpeed);
	}
}
