/*
 * Fires and reloads the archer's arrow. Update holds the Shoot Arrow press in shootpress, and
 * FixedUpdate uses it to spend an arrow and set shoot. Shoot can also be set by an arrowConsole
 * fire button, and it spawns a moving Rigidbody clone, hides this object and resets the bow pose
 * and the console counters. Reloading counts physics steps up to number before the held arrow
 * reappears. Once arrows run out and an arrow has collided, FixedUpdate flags the level to advance
 * or repeat by score and refills after 20 steps.
 */
using System;
using UnityEngine;

[System.Serializable]
public class arrow : MonoBehaviour
{
	public int aspeed = 8;
	public Rigidbody ArrowPrefab;
	public bool reloadstart = false; //bool for while reloading
	public int reloadtime = 0; //counter for how long it taks to reload again
	public int number = 100; //counter for how long it takes to reload
	public GameObject bowstring1;
	public GameObject bowstring2;
	public GameObject bow; //to find the bow object
	public bool shoot = false; //bool used for shooting
	public bool shootpress = false; //bool for a press of Shoot Arrow, kept until the next physics step
	public GameObject arms;
	public GameObject rightarm;
	public bool introlevel = false;
	public int arrowsleft = 6;
	public GameObject arrowsmeter;
	public GameObject pointsmeter;
	public GameObject bowstrup;
	public GameObject bowup;
	public GameObject console;
	public int timer = 0;
	public bool arrhitcheck = false;
	
	
	
	public void  Start () 
	{

		if(introlevel == false)
		{
			
			arms.transform.rotation = Quaternion.identity;
			arms.transform.Rotate (0,0,8);
			//used to get the arms to raise
			
		}
    }
    
	 
	
	
	public void Update ()
	{
		// GetButtonDown is true for one frame only, and FixedUpdate may run zero or several times
		// per frame, so the press is held until the next physics step consumes it.
		if (Input.GetButtonDown("Shoot Arrow"))
			shootpress = true;
	}
	
	public void FixedUpdate () 
    {
//for recharging arrows depending on how well you've been doing

      	if(arrowsleft == 0 && arrhitcheck == true)
      	{
            timer++;
            GameObject pointer = GameObject.Find("Levels");
            
            // The thresholds split at 24: 24 or more sets advanceLevel, 23 or less sets
            // repeatLevel, and the flag is set again on each step until the refill.
            if(pointer.GetComponent<levelsMaster>().thislevelScore > 23)
            {
                pointer.GetComponent<levelsMaster>().advanceLevel = true;
            }
            
            if(pointer.GetComponent<levelsMaster>().thislevelScore < 24)
            {
            	pointer.GetComponent<levelsMaster>().repeatLevel = true;
            }
          
            if(timer == 20)
            {
                arrowsleft = 6;
                arrowsmeter.transform.localPosition = new Vector3(-19.26f,-10.4f,-1.9f);
                pointsmeter.transform.localPosition = new Vector3(-12.9f,-10.4f,-1.9f);
                timer = 0;
            }         

        }
    
    
//Reloading Check		
	
        if ((shootpress && (arrowsleft > 0)) && (reloadstart == false))
        {
            // A press fires only with arrows left and no reload running. Each shot moves the arrow
            // meter 1.5 units left and clears arrhitcheck, so the refill waits for this shot to
            // collide.
            bow.audio.Play();
        	shoot = true;
            arrowsleft--;
            arrowsmeter.transform.localPosition += new Vector3(-1.5f,0,0);
            arrhitcheck = false;
        }
        shootpress = false;
    
	
//Shooting the arrow

    if ((shoot == true) && (reloadstart == false))
    {		
        Rigidbody clone = (Rigidbody)Instantiate(ArrowPrefab, transform.position, transform.rotation);
        // Speed is aspeed units along this object's forward axis; at the default of 8 the clone
        // leaves at 8 units per second.
        clone.velocity = transform.TransformDirection (Vector3.forward * aspeed);
    	transform.localScale = new Vector3 (0, 0,0);
        reloadstart = true;
        bow.transform.localScale = new Vector3(1,1,1);
        bowstring1.transform.localScale = new Vector3(0.016f,0.016f,4.33f);
        bowstring2.transform.localScale = new Vector3(0.016f,0.016f,0);
        rightarm.transform.localScale = new Vector3(1,1,1);
        // After every shot, strength and bow angle go back to their starting values: aspeed to 8
        // and both console counters to 5.
        aspeed = 8;
        bowstrup.GetComponent<arrowConsole>().bowstren = 5;
        bowup.GetComponent<arrowConsole>().armsrotat = 5;
        shoot = false;
    }
    	    
        
//time taken to reload arrows    

        if(reloadstart == true)
        {
            reloadtime++;
        }
    
//reloading an arrow
    
        if (reloadtime == number)
        {
            // After number steps, 100 by default, the held arrow is shown again and the bow pose
            // is restored.
            reloadtime = 0;
            reloadstart = false;
            transform.localScale = new Vector3 (1, 1,1);
            bowstring1.transform.localScale = new Vector3(0.016f,0.016f,0);
            bowstring2.transform.localScale = new Vector3(0.016f,0.016f,2.27f);
            arms.transform.rotation = Quaternion.identity;
            arms.transform.Rotate (0,0,8);
            bow.transform.localPosition = new Vector3(-4.67f,1.84f,-0.6f);
            transform.localPosition = new Vector3(-5.67f,1.32f,-1.1f);
            
                if(arrowsleft == 0)
                {
                	arms.transform.Rotate (0,0,20);
                }

        }
    
     }   
}
