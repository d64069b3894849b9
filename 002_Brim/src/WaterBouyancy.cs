using System;

[Serializable]
public class WaterBouyancy : UnityEngine.MonoBehaviour {
	public UnityScript.Lang.Array curBodies = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array curBodiesVolume = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array curBodiesColliders = new UnityScript.Lang.Array();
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
			int index = 0;
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(curBodies);
			while (enumerator.MoveNext()) {
				object o = (object)enumerator.Current;
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(o, body)) {
					found = true;
					curBodiesColliders[index] = Convert.ToInt32(curBodiesColliders[index])+1;
				}
				index = (checked(index + 1));
			}
			if (!found) {
				curBodies.Add(body);
				curBodiesColliders.Add(1);
				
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
				curBodiesColliders[foundIndex] = Convert.ToInt32(curBodiesColliders[foundIndex])-1;
				if (Convert.ToInt32(curBodiesColliders[foundIndex]) == 0) {
					curBodies.RemoveAt(foundIndex);
					curBodiesVolume.RemoveAt(foundIndex);
					curBodiesColliders.RemoveAt(foundIndex);
				}
			}
		}
	}
	
	public void FixedUpdate() {
		for (int i = curBodies.Count-1; i >= 0; i--) {
			if (!(UnityEngine.Rigidbody)curBodies[i]) {
				curBodies.RemoveAt(i);
				curBodiesVolume.RemoveAt(i);
				curBodiesColliders.RemoveAt(i);
			}
		}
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
			float curBodyImmersion = (UnityEngine.Mathf.Clamp(relativeDepth/curBodyDepth,-1,1)+1)/2;
			float displacedMass = Convert.ToSingle(curBodiesVolume[curBodyIndex])*curBodyImmersion;
			float upLift = displacedMass*densityOfWater*(UnityEngine.Physics.gravity.y * -1)*curBodyImmersion;
			UnityEngine.Vector3 dragVector = (((UnityEngine.Component)(this)).transform.TransformDirection(waterVelocity)-curBody.velocity)*densityOfWater*displacedMass*curBodyImmersion;
			curBody.AddForce(UnityEngine.Vector3.up*upLift+dragVector);
			curBodyIndex = (checked(curBodyIndex + 1));
		}
	}
}
