using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public partial class arrowhit : MonoBehaviour 
{
	public bool hit = false;
    public bool destroy = false;
	
    public void Update () 
    {
//to awkwardly destroy the clones of the arrow being called by a faceless master object with no gender or real reason to exist that i could find

        GameObject gb = GameObject.Find("Levels");
        
        // Every arrow polls the level master each frame and removes itself while clearLevel is
        // set.
        destroy = gb.GetComponent<levelsMaster>().clearLevel;
        
        if(destroy == true)
        {
            Destroy(gameObject);
        }

//Makes the arrow follow the direction it travels
        
        if (hit == false)
        {
            // Until hit, rotation is frozen and the arrow is turned to face its velocity each
            // frame.
            rigidbody.freezeRotation = true;
            transform.rotation = Quaternion.LookRotation(rigidbody.velocity);

	    }
	}
	
    
    public IEnumerator Start() //to turn off the hit, so as to allow for arrows to fall after hitting
    {
    StartCoroutine("PlayLaunchSound");
    // After 8 seconds hit is forced true, so arrows that never stuck stop being aligned and can
    // tumble.
    yield return new WaitForSeconds (8);
    hit = true;
    }

   public void OnCollisionEnter(Collision collision){

// Stopping the arrow after it hits something, and doing score stuff      
     
        Transform other = collision.transform;
        GameObject gb = GameObject.Find("Levels");
        GameObject master = GameObject.Find("masterarrow");
		// arrow refills only after this flag is set, so the last shot must land first.
		master.GetComponent<arrow>().arrhitcheck = true;
        
        GameObject sm = GameObject.Find("scoreMeter");
        GameObject target = GameObject.Find("target");
        GameObject ground = GameObject.Find("ground");
        hit = true;   

        // Anything except paddle and boundarywall pins the arrow and drops its collider, so it
        // scores at most once. Paddle and wall let it bounce on.
        if (other.name != "paddle" && other.name != "boundarywall")
        {
            rigidbody.isKinematic = true;
            Destroy(collider);
        }
        if (other.name == "wood")
        {
            gb.audio.Play();
        }

        if (other.name == "paddle")
        {
            gb.audio.Play();
        }

        
//Collectin da Points
            GameObject levels = GameObject.Find("Levels");
        
            // The score meter moves 0.16 per point: 0.64 for 4 points, 0.32 for 2.
            if (other.name == "ring1")
            {
           		print("bullseye!");
                levels.GetComponent<levelsMaster>().thislevelScore += 4;
                sm.transform.localPosition += new Vector3 (0.64f,0,0);
                target.audio.Play();
            }

            else if (other.name == "ring2")
            {
                levels.GetComponent<levelsMaster>().thislevelScore += 4;
                sm.transform.localPosition += new Vector3 (0.64f,0,0);
                target.audio.Play();
            }

            else if (other.name == "ring3")
            {
                levels.GetComponent<levelsMaster>().thislevelScore += 2;
                sm.transform.localPosition += new Vector3 (0.32f,0,0);
                target.audio.Play();
            }
            
            else if (other.name == "ring4")
            {
                levels.GetComponent<levelsMaster>().thislevelScore += 2;
                sm.transform.localPosition += new Vector3 (0.32f,0,0);
                target.audio.Play();
            }
            else if (other.name == "ground")
            {
                ground.audio.Play();
            }

    }
}
