/*
 * On collision, removes the incoming object's rigidbody and parents that object to this one, so it
 * moves along with it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class targetrings : MonoBehaviour
{
    public void  OnCollisionEnter ( Collision collision  ){
        Destroy( collision.rigidbody );
        collision.transform.parent = transform;
    }
}
