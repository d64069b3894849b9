/*
 * When an object named "proj(Clone)" hits, spawns prefab1 at the first contact point, turned so
 * its up axis follows the surface normal.
 */
using UnityEngine;

[System.Serializable]
public class ProjectileImpact : MonoBehaviour {
public GameObject prefab1;

public void OnCollisionEnter(Collision collision) {
if (collision.transform.name == "proj(Clone)"){
ContactPoint contact = collision.contacts[0];
Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
Vector3 pos = contact.point;
Instantiate(prefab1, pos, rot);
}
}
}
