using UnityEngine;

[System.Serializable]
public class Restart : MonoBehaviour {

	void Update ()
    {
        if(Input.GetKeyDown ("r"))
            Application.LoadLevel(0);
	}
    
}
