using UnityEngine;
using System;

public class FpsCounter : MonoBehaviour
{
	public int fpsUpdateInterval = 1; // fps update interval, in seconds
	/// <summary>
	/// Anchor for the offsets: 1 top-left, 2 right, 3 bottom, 4 bottom-right, 5 top centre, 6 left
	/// middle, 7 right middle, 8 bottom centre; any other value acts as 1.
	/// </summary>
	public int buttonOrigin = 1; 
	public int buttonX = 0; 
	public int buttonY = 0;
	public int buttonW = 90;
	public int buttonH = 20;
	
	private float accum; // time gathered since last fps update
	private int frames; // nr of frames gathered since last fps update
	private float timeleft; // time left until next update
	private String fpsText = "";
	
    public void Start()
    {
		if(buttonOrigin == 1)
		{
			return;
		}
		else if(buttonOrigin == 2)
		{
			buttonX += Screen.width;
		}
		else if(buttonOrigin == 3)
		{
			buttonY += Screen.height;
		}
		else if(buttonOrigin == 4)
		{
			buttonX += Screen.width;
			buttonY += Screen.height;
		}
		else if(buttonOrigin == 5)
		{
			buttonX += (int) (Screen.width * 0.5f);
		}
		else if(buttonOrigin == 6)
		{
			buttonY += (int) (Screen.height * 0.5f);
		}
		else if(buttonOrigin == 7)
		{
			buttonX += Screen.width;
			buttonY += (int) (Screen.height * 0.5f);
		}
		else if(buttonOrigin == 8)
		{
			buttonX += (int) (Screen.width * 0.5f);
			buttonY += Screen.height;
		}
		
	}

    public void OnGUI()
    {
        // update fps in main graphics loop, once a frame and not while paused
        if( Event.current.type == EventType.Repaint && Time.deltaTime > 0 )
        {
            timeleft -= Time.deltaTime;
            // Scaled deltaTime makes this the real rate: at half speed and 50 fps, 0.5/0.01 = 50.
            accum += Time.timeScale/Time.deltaTime;
            ++frames;
        }
		
		// interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			fpsText = ""+(accum/frames).ToString("f2");
			timeleft = fpsUpdateInterval;
			accum = 0.0F;
			frames = 0;
		}
		
		// display button
		GUI.Button( new Rect( buttonX, buttonY, buttonW, buttonH ), "" + fpsText + " FPS" );
    }
	 public void Main () 
	{
	}
}
