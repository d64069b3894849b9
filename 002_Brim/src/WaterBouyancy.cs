/*
 * Applies buoyancy and water drag to rigidbodies inside this trigger box. Trigger enter and exit
 * keep three parallel lists that share an index: the bodies, their summed collider bounds volume,
 * and how many of their colliders are inside. FixedUpdate drops destroyed bodies, then pushes each
 * submerged body up and toward the water velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterBouyancy : MonoBehaviour {
	public UnityScript.Lang.Array curBodies = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array curBodiesVolume = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array curBodiesColliders = new UnityScript.Lang.Array();
	public float densityOfWater = 1000;
	public Vector3 waterVelocity;
	
	private float surfaceYPos = 0;
	
	public void Start() {
		// The surface is the box's top face: e.g. transform y 0, size y 2 and scale y 5 give 5.
		surfaceYPos = transform.position.y+(((BoxCollider)GetComponent(typeof(BoxCollider))).size.y/2)*transform.lossyScale.y;
	}
	
	public void OnTriggerEnter(Collider collider) {
		Rigidbody body = collider.rigidbody;
		if (body) {
			int index = curBodies.IndexOf(body);
			// A body fires one enter per collider, so a known body only gains a count and its
			// volume is computed once.
			if (index > -1) {
				curBodiesColliders[index] = Convert.ToInt32(curBodiesColliders[index])+1;
			} else {
				curBodies.Add(body);
				curBodiesColliders.Add(1);
				
				float curBodyVolume = 0;
				Component[] cols = body.GetComponentsInChildren(typeof(Collider));
				foreach (Collider cur in cols) {
					curBodyVolume += cur.bounds.size.x*cur.bounds.size.y*cur.bounds.size.z;
				}
				curBodiesVolume.Add(curBodyVolume);
			}
		}
	}
	
	public void OnTriggerExit(Collider collider) {
		print ("lol");
		Rigidbody body = collider.rigidbody;
		if (body) {
			int foundIndex = curBodies.IndexOf(body);
			if (foundIndex > -1) {
				curBodiesColliders[foundIndex] = Convert.ToInt32(curBodiesColliders[foundIndex])-1;
				// The body leaves only when its last collider exits, and all three lists lose the
				// same index so they stay aligned.
				if (Convert.ToInt32(curBodiesColliders[foundIndex]) == 0) {
					curBodies.RemoveAt(foundIndex);
					curBodiesVolume.RemoveAt(foundIndex);
					curBodiesColliders.RemoveAt(foundIndex);
				}
			}
		}
	}
	
	public void FixedUpdate() {
		// Walking backward keeps RemoveAt from skipping entries.
		for (int i = curBodies.Count-1; i >= 0; i--) {
			if (!(Rigidbody)curBodies[i]) {
				curBodies.RemoveAt(i);
				curBodiesVolume.RemoveAt(i);
				curBodiesColliders.RemoveAt(i);
			}
		}
		int curBodyIndex = 0;
		foreach (Rigidbody curBody in curBodies) {
			float curBodyHeightAtPos = curBody.ClosestPointOnBounds(new Vector3(curBody.position.x, curBody.position.y-100, curBody.position.z)).y;
			// A body whose lowest point is above the surface gets no force, but the index still
			// advances.
			if (curBodyHeightAtPos > surfaceYPos) {
				curBodyIndex++;
				continue;
			}
			float curBodyDepth = Mathf.Abs(curBodyHeightAtPos-curBody.position.y);
			float relativeDepth = surfaceYPos-curBody.position.y;
			// Immersion is 0 with the surface at the body's bottom, 0.5 at its centre and 1 one
			// bottom-depth above it.
			float curBodyImmersion = (Mathf.Clamp(relativeDepth/curBodyDepth,-1,1)+1)/2;
			float displacedMass = Convert.ToSingle(curBodiesVolume[curBodyIndex])*curBodyImmersion;
			// Immersion is applied twice: volume 1 at immersion 0.5 gives 0.5*1000*9.81*0.5, about
			// 2452.
			float upLift = displacedMass*densityOfWater*(-Physics.gravity.y)*curBodyImmersion;
			Vector3 dragVector = (transform.TransformDirection(waterVelocity)-curBody.velocity)*densityOfWater*displacedMass*curBodyImmersion;
			curBody.AddForce(Vector3.up*upLift+dragVector);
			curBodyIndex++;
		}
	}
}
