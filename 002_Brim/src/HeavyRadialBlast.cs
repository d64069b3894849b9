// This script pushes nearby rigidbodies away with a strong blast.

using UnityEngine;
using System.Collections;

public class HeavyRadialBlast : MonoBehaviour
{
    private float radius = 100;
	 
	/// <summary>
	/// Runs once on spawn. A rigidbody with several colliders in range is pushed once per collider.
	/// WaitForSeconds uses scaled time, so removal waits while Time.timeScale is 0.
	/// </summary>
	public IEnumerator Start()
    {
        // Find all the colliders around us.
        Collider[] hitColliders = Physics.OverlapSphere( transform.position, radius );

        // For every collider nearby...
        foreach ( Collider hitCollider in hitColliders )
        {
            // Find out the rigidbody for the hitCollider, if it has one.
            Rigidbody hitRigidbody = hitCollider.attachedRigidbody;

            // If it has a rigidbody, then we can push it.
            if ( hitRigidbody )
            {
                // The force fades to nothing at radius. An upwards modifier of 10 lifts bodies as
                // well as pushing them out.
                hitRigidbody.AddExplosionForce(300.0F, transform.position, radius, 10.0F);
            }
        }

        // Shut things down in 2 seconds.
        yield return new WaitForSeconds(2);

        // Remove the object.
        Destroy(gameObject);
    }
	 public void Main () 
	{
	}
}
