using UnityEngine;

public class Wheel : MonoBehaviour
{
	public VehicleBuggy car;
	public bool driven = false;
	public float speed = 0;

	// A driven wheel pushes the car along its forward by how much it turns faster than the car moves there; the motor takes the opposite force.
	public void FixedUpdate()
	{
		if(!driven)
			return;

		Vector3 forward = transform.forward;
		float force = speed - Vector3.Dot(car.rigidbody.GetPointVelocity(transform.position), forward);

		car.rigidbody.AddForceAtPosition(forward * force, transform.position);
		car.AddForceOnMotor(-force * Time.fixedDeltaTime);
	}
}
