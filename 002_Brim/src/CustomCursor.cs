/*
 * Hides the system cursor and, on every GUI pass, moves the attached GUI texture to the mouse.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour {

    public void Start()
    {
		Screen.showCursor = false;
    }

    public void OnGUI()
    {



	    // The inset's corner sits 25 pixels left of and below the pointer.
	    float newMouseX = Input.mousePosition.x - 25;
	    Rect moved = guiTexture.pixelInset;
	    moved.x = newMouseX;
	    guiTexture.pixelInset = moved;
	    float newMouseY = Input.mousePosition.y - 25;
	    Rect nmy = guiTexture.pixelInset;
	    nmy.y = newMouseY;
	    guiTexture.pixelInset = nmy;
    }
    	 public void Main () 
	{
	}
}
