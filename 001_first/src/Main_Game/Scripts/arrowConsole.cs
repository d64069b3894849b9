/*
 * Works as one on-screen control for the bow, with button choosing its role: 1 raises strength, 5
 * lowers it, 3 raises the bow, 4 lowers it and 2 fires. A mouse press on 2 fires at once. On the
 * others a press sets mousedown, and FixedUpdate then acts on the first step and every fifth step
 * while the button is held; it does the same for the matching keyboard button through keytime. The
 * raise and lower consoles share one counter: 5 and 4 change the count stored on bowstrup and
 * bowup, and copy it back each step so their own limits see it. arrowsleft is copied from the
 * arrow component every step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class arrowConsole : MonoBehaviour
{

	public int button = 0;
	public int number = 5;
	public float sizenumber = 0.1f;
	public float sizenumber1 = 0.1f;
	public GameObject masterarrow;
	public GameObject bow;
	public Material IdleMaterial;
	public Material HoverMaterial;
	public GameObject arms;
	public GameObject rightarm;
	public GameObject arrowsmeter;
	public int arrowsleft = 12;
	public int armsrotat = 5;
    public GameObject bowup;
    public int bowstren = 5;
    public GameObject bowstrup;
	public GameObject console;
	
	public int mousecount = 0;
    public bool mousedown = false;
    public int keytime = 0;
	
    public void OnMouseDown ()
    {
    
        mousedown = true;
        
    
        
        if (button == 2)
        {
            // The arrow count here is the copy refreshed each FixedUpdate. The shot itself spawns
            // in arrow's FixedUpdate, which still waits for reloadstart to be false.
            if ((arrowsleft > 0) && (masterarrow.GetComponent<arrow>().reloadstart == false))
            {
    	
                // This sets shoot directly, so the arrow count and meter are updated here rather
                // than in arrow's press handling.
                masterarrow.GetComponent<arrow>().shoot = true;
                arrowsmeter.transform.localPosition += new Vector3(-1.5f,0,0);
                masterarrow.GetComponent<arrow>().arrowsleft -= 1;
                masterarrow.GetComponent<arrow>().arrhitcheck = false;
                bow.audio.Play();
  
            }
        }
        
    }
    
    public void OnMouseUp ()
    {
    
        // Releasing stops the repeat, but mousecount keeps its value, so a new press acts only
        // when the count next reaches 1, which can take up to five steps.
        mousedown = false;
    
    }
   
    
    
    public void FixedUpdate ()
    {
    
//the mousedown bit
     if (mousedown == true)
     {
        // mousecount runs 1, 2, 3, 4, 0, 1 and so on, so actions at count 1 fall on steps 1, 6 and
        // 11 of a hold.
        mousecount++;
        
        if(mousecount == 5)
        {
            mousecount = 0;
        }
     
        if(mousecount == 1){
        
	        //bow strength up on mouse
	        
	        if (button == 1)
	        {
	            // Strength rises from 5 to at most 35, which is thirty raises. Each raise adds
	            // number (5) to aspeed, so a full set takes it from 8 to 158. Each raise also
	            // grows the bow by 0.1 in x, shrinks it by 0.1 in y, and moves the bow 0.1 and the
	            // arrow 0.28 along world x.
	            if (bowstren < 35)
	            {
	                masterarrow.GetComponent<arrow>().aspeed += number;
	                bow.transform.localScale += new Vector3((sizenumber),(sizenumber1 * -1),0);
	                bow.transform.position += new Vector3(sizenumber,0,0);
	                masterarrow.transform.position += new Vector3((sizenumber * 2.8f),0,0);
	                rightarm.transform.localScale += new Vector3((sizenumber * -1),0,0);
	                bowstren++;
	                console.audio.Play();
	
	            }
	        }
	        
	        
		     // Bowstrength Down on Mouse
		     
	        if (button == 5)
	        {
	    
		      
	            if (bowstren > 0)
	            {
	                masterarrow.GetComponent<arrow>().aspeed += number;
	                bow.transform.localScale += new Vector3((sizenumber),(sizenumber1 * -1),0);
	                bow.transform.position += new Vector3(sizenumber,0,0);
	                masterarrow.transform.position += new Vector3((sizenumber * 2.8f),0,0);
	                rightarm.transform.localScale += new Vector3((sizenumber * -1),0,0);
	                // This lowers the count on the bowstrup console rather than this one; the copy
	                // near the end of FixedUpdate brings it back here.
	                bowstrup.GetComponent<arrowConsole>().bowstren -= 1;
	                console.audio.Play();
	            }
	        }  
	
	//Bow up on mouse click
	
	        if (button == 3)
	        {
	         
	            // The angle count runs from 5 up to 25, so at most twenty rotations of number (5)
	            // degrees about z, or 100 degrees in all.
	            if (armsrotat < 25)
	            {
	                arms.transform.Rotate(0,0,(number * -1));
	                armsrotat++;
	                console.audio.Play();
	
	            }
	        }
	
	
	//Bow down on mouse
	
	        if (button == 4)
	        {
	
	
	            if (armsrotat > 0 )
	            {
	                arms.transform.Rotate(0,0,(number * -1));
	                bowup.GetComponent<arrowConsole>().armsrotat -= 1;
	                console.audio.Play();
	            }
	        }    
    }
    }
    
	//Adjusting for missing updates
    
    
    arrowsleft = masterarrow.GetComponent<arrow>().arrowsleft;
 
    // Buttons 4 and 5 take the shared count from bowup and bowstrup each step, so their
    // lower-limit checks see raises made by the other console.
    if(button ==4)
    {
       armsrotat = bowup.GetComponent<arrowConsole>().armsrotat;
    }
  
    if(button == 5)
    {
        bowstren = bowstrup.GetComponent<arrowConsole>().bowstren;
    }


//keyboard cases    
     

//bowup by key         
         
        if(Input.GetButton("Bow Up"))
        {
            if(button == 3)
            {
                // keytime follows the same 1, 2, 3, 4, 0 cycle as mousecount, so holding the key
                // acts once every five physics steps.
                keytime++;
                
                	if(keytime == 1)
                	{
						if (armsrotat < 25)
	            		{
	                		arms.transform.Rotate(0,0,(number * -1));
	                		armsrotat++;
	                		console.audio.Play();
						}
					}
                
                if(keytime == 5)
                {
            		keytime = 0;
            	}
            }
        }
         
  
         
//bow down by key
    
        if(Input.GetButton("Bow Down"))
        {
            if(button == 4)
            {
                keytime++;
				                
                if(keytime == 1)
                {           
	                if (armsrotat > 0)
	            	{
	                arms.transform.Rotate(0,0,(number * -1));
	                bowup.GetComponent<arrowConsole>().armsrotat -= 1;
	                console.audio.Play();
	            	}
            	}
            	
                if(keytime == 5)
                {
            		keytime = 0;
            	}
            }                    
        } 
    
    
     
//inc strength by key  

        if(Input.GetButton("Increase Strength"))
        {
            if(button == 1)
            {
                keytime++;
               
                if(keytime == 1)
                {

	                if(bowstren < 35)
	                {
	                    masterarrow.GetComponent<arrow>().aspeed += number;
	                    bow.transform.localScale += new Vector3((sizenumber),(sizenumber1 * -1),0);
	                    bow.transform.position += new Vector3(sizenumber,0,0);
	                    masterarrow.transform.position += new Vector3((sizenumber * 2.8f),0,0);
	                    rightarm.transform.localScale += new Vector3((sizenumber * -1),0,0);
	                    bowstren++;
	                    console.audio.Play();
	            	}
	            }
	          
	              if(keytime == 5)
	              {
	              	keytime = 0;
	              }
	
        	}
		}
        

        
//dec strength by key     
     
 
        if(Input.GetButton("Decrease Strength"))   
        {           
            if(button == 5)
            {
                keytime++;
               
                if(keytime == 1)
                {                    
                                          
                	if(bowstren > 0)
	                {
	                    masterarrow.GetComponent<arrow>().aspeed += number;
	                    bow.transform.localScale += new Vector3((sizenumber),(sizenumber1 * -1),0);
	                    bow.transform.position += new Vector3(sizenumber,0,0);
	                    masterarrow.transform.position += new Vector3((sizenumber * 2.8f),0,0);
	                    rightarm.transform.localScale += new Vector3((sizenumber * -1),0,0);
	                    bowstrup.GetComponent<arrowConsole>().bowstren -= 1;
	                    console.audio.Play();
	                }
	            }
	
	        }        
	            
	              if(keytime == 5)
	              {
	              	keytime = 0;
	              }
        }
	}
	       
        public void OnMouseEnter()
        {
            // Hover swaps in HoverMaterial and exit restores IdleMaterial, for every button value.
            renderer.material = HoverMaterial;
        }
   
   		public void OnMouseExit()
   		{
	   		renderer.material = IdleMaterial;
  		}
}
