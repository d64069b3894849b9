/*
 * Swings the object back and forth while rotateOn is set, and pins whatever hits it.
 */
using UnityEngine;

[System.Serializable]
public class paddle : MonoBehaviour {
public int steps = 70;
public int swingdir = 0;
public int stepnum1 = 100;
public int stepnum2 = 200;
public float rotate = 0.5f;
public GameObject arrow;
public bool rotateOn = false;

/// <summary>
/// With the defaults, steps starts at 70, so the first forward swing lasts 30 steps (15°). Each
/// later swing lasts 100 steps (50°), so the object moves between +15° and -35° from its start
/// angle.
/// </summary>
public void FixedUpdate() {
    if (rotateOn == true){
        if (swingdir == 0){
            transform.Rotate(rotate, 0, 0);
        }
        if (swingdir == 1){
            transform.Rotate(rotate * -1, 0, 0);
        }
        steps += 1;

        if (steps == stepnum1){
            swingdir = 1;
        }
        if (steps == stepnum2){
            swingdir = 0;
            steps = 0;
        }
    }
}

public void OnCollisionEnter(Collision collision) {
	      	// Removing the hitter's Rigidbody and Collider and parenting it here makes it stick
	      	// and swing with the paddle.
	      	Destroy(collision.rigidbody);
	      	Destroy(collision.collider);
	      	collision.transform.parent = transform;
}
}
