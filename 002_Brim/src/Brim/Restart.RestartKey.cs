/*
 * Reloads the first scene in the build when the R key is pressed.
 */
using UnityEngine;

public partial class Restart : MonoBehaviour {

	void RestartKey ()
    {
        if(Input.GetKeyDown ("r"))
            Application.LoadLevel(0);
	}
    
}
