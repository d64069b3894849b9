/*
 * Pauses and resumes the game through a button or the Pause input. SetPause sends DidPause with
 * the new state to every GameObject and sets timeScale to 0 or 1. Start positions the button with
 * the same buttonOrigin anchors as the Fullscreen button and finds RenderingSettings, whose
 * simplified flag hides the button but keeps the input toggle.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	
	public bool paused = false;
	
	public int buttonOrigin = 1; 
	public int buttonX = 0; 
	public int buttonY = 0;
	public int buttonW = 90;
	public int buttonH = 20;
	
	private float accum;
	private int frames;
	private float timeleft;
	private string fpsText = "";
	
	private RenderingSettings GameSettings;
	
	// Use this for initialization
	public void Start () {
		if(buttonOrigin == 1)
		{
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
		
		GameSettings = (RenderingSettings)GameObject.Find("RenderingSettings").GetComponent("RenderingSettings");
	}
	
	public void OnGUI () {
	
		if( !GameSettings.simplified )
		{
			// The same button position and Pause input pause the game while it runs and resume it
			// while it is paused.
			if( !paused )
			{
			
				if(	GUI.Button( new Rect( buttonX, buttonY, buttonW, buttonH ), "(P)ause" ) || Input.GetButtonDown( "Pause" )  )
				{
					SetPause( true );
				}
			}
			else
			{
			
				if( GUI.Button( new Rect( buttonX, buttonY, buttonW, buttonH ), "UnPause" )|| Input.GetButtonDown( "Pause" ) )
				{
					SetPause( false );
				}
			}
		}
		else
		{
			if( Input.GetButtonDown( "Pause" ) )
				{
					SetPause( !paused );
				}
		}
	}
	public void SetPause( bool pause)
	{
		paused = pause;
		
		// Zeroes all input for a frame, so the press that toggled the pause does not reach other
		// scripts.
		Input.ResetInputAxes();
		
		GameObject[] foundGameObjects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		
		foreach( GameObject go in foundGameObjects )
		{
			// DontRequireReceiver lets objects without a DidPause method be skipped without an
			// error.
			go.SendMessage( "DidPause", paused, SendMessageOptions.DontRequireReceiver );
		}
		
		if( pause )
		{
			// With timeScale at 0, Time.deltaTime is 0, so scaled movement stops.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	
	}
	 public void Main () 
	{
	}
}
