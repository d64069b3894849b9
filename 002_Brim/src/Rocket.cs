using UnityEngine;

public class Rocket : MonoBehaviour
{
	public GameObject launchedBy;
	public float speed = 50;

	public void FixedUpdate()
	{
		rigidbody.velocity = transform.forward * speed;
	}

	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject == launchedBy)
			return;

		//A hit on another buggy gives the launcher a point
		if(collision.gameObject.GetComponent(typeof(VehicleBuggy)))
			launchedBy.networkView.RPC("setPoint", RPCMode.AllBuffered);

		Destroy(gameObject);
	}
}
