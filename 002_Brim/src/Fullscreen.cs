/*
 * Draws a button that toggles fullscreen, after Start shifts its position by a screen-relative
 * anchor.
 */
using UnityEngine;

public class Fullscreen : MonoBehaviour {
	
	/// <summary>
	/// 1 keeps buttonX/buttonY absolute; 2 adds screen width, 3 height, 4 both, 5 half width, 6
	/// half height, 7 width and half height, 8 half width and height; other values change nothing.
	/// With 2, buttonX -100 on a 1280-wide screen becomes 1180, and later resolution changes do not
	/// move it.
	/// </summary>
	public int buttonOrigin = 1; 
	public int buttonX = 10; 
	public int buttonY = 10;
	public int buttonW = 90;
	public int buttonH = 20;
	
	// Use this for initialization
	public void Start () {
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
	
	public void OnGUI () {
		if( GUI.Button( new Rect( buttonX, buttonY, buttonW, buttonH ), "Fullscreen" ) )
		{
			Screen.fullScreen = !Screen.fullScreen;
		}
	}
	 public void Main () 
	{
	}
}
