using UnityEngine;

public class Wheel : MonoBehaviour
{
	public VehicleBuggy car;
	public bool driven = false;
	public float speed = 0;

	// Every wheel pushes the car against how fast the car moves at the wheel along its right (its axle).
	// A driven wheel also pushes the car along its forward by how much it turns faster than the car moves there; the motor takes the opposite force.
	public void FixedUpdate()
	{
		Vector3 velocity = car.rigidbody.GetPointVelocity(transform.position);
		Vector3 right = transform.right;
		car.rigidbody.AddForceAtPosition(right * -Vector3.Dot(velocity, right), transform.position);

		if(!driven)
			return;

		Vector3 forward = transform.forward;
		float force = speed - Vector3.Dot(velocity, forward);

		car.rigidbody.AddForceAtPosition(forward * force, transform.position);
		car.AddForceOnMotor(-force * Time.fixedDeltaTime);
	}
}
