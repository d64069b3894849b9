using System;

[Serializable]
public class WaterBouyancy : UnityEngine.MonoBehaviour {
	public UnityScript.Lang.Array curBodies = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array curBodiesVolume = new UnityScript.Lang.Array();
	public float densityOfWater = 1000;
	public UnityEngine.Vector3 waterVelocity;
	
	private float surfaceYPos = 0;
	
	public void Start() {
		surfaceYPos = Convert.ToSingle(((UnityEngine.Component)(this)).transform.position.y+(((UnityEngine.BoxCollider)((UnityEngine.Component)(this)).GetComponent(typeof(UnityEngine.BoxCollider))).size.y/2)*((UnityEngine.Component)(this)).transform.lossyScale.y);
	}
	
	public void OnTriggerEnter(UnityEngine.Collider collider) {
		UnityEngine.Rigidbody body = ((UnityEngine.Component)(collider)).rigidbody;
		if (body) {
			bool found = false;
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(curBodies);
			while (enumerator.MoveNext()) {
				object o = (object)enumerator.Current;
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(o, body))
					found = true;
			}
			if (!found) {
				curBodies.Add(body);
				
				float curBodyVolume = 0;
				UnityEngine.Component[] cols = ((UnityEngine.Component)(body)).GetComponentsInChildren(typeof(UnityEngine.Collider));
				foreach (UnityEngine.Collider cur in cols) {
					curBodyVolume += Convert.ToSingle(cur.bounds.size.x*cur.bounds.size.y*cur.bounds.size.z);
				}
				curBodiesVolume.Add(curBodyVolume);
			}
		}
	}
	
	public void OnTriggerExit(UnityEngine.Collider collider) {
		print ("lol");
		UnityEngine.Rigidbody body = ((UnityEngine.Component)(collider)).rigidbody;
		if (body) {
			int index = 0;
			int foundIndex = -1;
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(curBodies);
			while (enumerator.MoveNext()) {
				object o = (object)enumerator.Current;
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(o, body))
					foundIndex = index;
				index = (checked(index + 1));
			}
			if (foundIndex > -1) {
				curBodies.RemoveAt(foundIndex);
				curBodiesVolume.RemoveAt(foundIndex);
			}
		}
	}
	
	public void FixedUpdate() {
		int curBodyIndex = 0;
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(curBodies);
		while (enumerator.MoveNext()) {
			UnityEngine.Rigidbody curBody = (UnityEngine.Rigidbody)enumerator.Current;
			float curBodyHeightAtPos = curBody.ClosestPointOnBounds(new UnityEngine.Vector3(curBody.position.x, curBody.position.y-100, curBody.position.z)).y;
			if (curBodyHeightAtPos > surfaceYPos) {
				curBodyIndex = (checked(curBodyIndex + 1));
				continue;
			}
			float curBodyDepth = UnityEngine.Mathf.Abs(curBodyHeightAtPos-curBody.position.y);
			float relativeDepth = surfaceYPos-curBody.position.y;
			int curBodyImmersion = (checked(((UnityEngine.Mathf.Clamp(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(relativeDepth/curBodyDepth),-1,1))+1)/2));
			float displacedMass = Convert.ToSingle(curBodiesVolume[curBodyIndex])*curBodyImmersion;
			float upLift = displacedMass*densityOfWater*(UnityEngine.Physics.gravity.y * -1)*curBodyImmersion;
			UnityEngine.Vector3 dragVector = (((UnityEngine.Component)(this)).transform.TransformDirection(waterVelocity)-curBody.velocity)*densityOfWater*displacedMass*curBodyImmersion;
			curBody.AddForce(UnityEngine.Vector3.up*upLift+dragVector);
			curBodyIndex = (checked(curBodyIndex + 1));
		}
	}
}
