/*
 * Acts as one menu or in-game button, with the integer button picking what a click does. Buttons
 * above 0 glow with an emission color while hovered. Button 1 loads the intro scene, or, when
 * level is true, resets the level and arrow state on the levelsMaster and arrow components and
 * then moves the restart object. Buttons 0 and 2 only move that object. Button -1 moves itself and
 * shifts the restart texture offset to 0.5, which Update puts back to 0 once
 * levelsMaster.advanceLevel turns true.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class Restart : MonoBehaviour
{
    public int button = 0;
    public bool level = false;
    public GameObject restart;
    public GameObject levelMaster;
    public int levelcount = 0;
    public GameObject arrowMaster;
    
        
    public void Update () 
    {
        RestartKey();
        if(button == -1)
        {
            if(levelMaster.GetComponent<levelsMaster>().advanceLevel == true)
            {
                Vector2 uv = restart.renderer.material.mainTextureOffset;
                uv.y = 0;
                restart.renderer.material.mainTextureOffset = uv;
            }
            
        }
    
	}
    
    public void OnMouseEnter()
    {
//FUnction for mouse over a button

        if(button > 0)
        {
        	// The emission color is about (0.80, 0.60, 0.20), from 204, 153 and 51 each divided by
        	// 256; buttons 0 and -1 never glow.
        	renderer.material.SetColor("_Emission", new Color(204/256f, 153/256f, 51/256f));
        }
    }

    public void OnMouseExit()
    {
//Function for mouse exiting a button

        if(button > 0)
        {
            renderer.material.SetColor("_Emission", Color.black);
        }
    }
    
    
    public void OnMouseDown()
    {
        
//If Button Pressed    
    	
        if(button == 1)
        {
            if(level == false)
            {
            	Application.LoadLevel("intro");
            }
            
            if(level == true)
            {
                levelMaster.GetComponent<levelsMaster>().repeatLevel = true;
                levelMaster.GetComponent<levelsMaster>().timer = 21;

                arrowMaster.GetComponent<arrow>().arrowsleft = 0;
                // With arrowsleft at 0 and timer at 19, the next arrow FixedUpdate where
                // arrhitcheck is true raises timer to 20 and refills six arrows.
                arrowMaster.GetComponent<arrow>().timer = 19;

                levelMaster.GetComponent<levelsMaster>().thislevelScore = 0;

                restart.transform.localPosition = new Vector3(-35,-30,-3);
            }
        }
        
//Function for button 2
        
        if(button == 2)
        {
        	restart.transform.localPosition = new Vector3(-35,-30,-3);

        }
        
//Function for button 0
        
        if(button == 0)
        {
            restart.transform.localPosition = new Vector3(-35,-30,-3);


        }
        
        if(button == -1)
        {
            transform.localPosition = new Vector3(-100.15f,10,-2);
            Vector2 uv = restart.renderer.material.mainTextureOffset;
            uv.y = 0.5f;
            restart.renderer.material.mainTextureOffset = uv;
            }
        }

}
