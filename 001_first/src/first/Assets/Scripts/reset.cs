/*
 * Menu-button script whose role is set by resetnum: 1 and 2 open the restart dialog in two modes,
 * 3 shows the info panel, 4 is a panel that hides on click and toggles with the Info button, and 7
 * toggles fullscreen. Buttons 1 to 3 highlight on hover by changing material alpha.
 */
using UnityEngine;

[System.Serializable]
public class reset : MonoBehaviour {
public int resetnum = 1;
public GameObject info;
public int tabcount = 0;
public GameObject restart;
public GameObject restarttext;
public GameObject yes;
public int level = 0;
public GameObject levelMaster;

public void OnMouseEnter(){
	if (resetnum < 4){
	Color color = renderer.material.color;
	color.a = 100;
	renderer.material.color = color;
	}
}

public void OnMouseExit(){
	if (resetnum < 4){
	Color color = renderer.material.color;
	color.a = 0;
	renderer.material.color = color;
	}
}

public void OnMouseDown(){
	if (resetnum == 1){
        // Level 7 is the game-over state set by levelsMaster, where this button returns to the
        // intro instead.
        level = levelMaster.GetComponent<levelsMaster>().level;
        if(level < 7){
	restart.transform.localPosition = new Vector3(-35, -10, -3);
	// Mode 1 shows the dialog text region at y 0.5 and sets Restart's level to false; mode 2 uses
	// y 0 and true.
	restarttext.renderer.material.mainTextureOffset = new Vector2(restarttext.renderer.material.mainTextureOffset.x, 0.5f);
	yes.GetComponent<Restart>().level = false;
	}
	else if(level == 7){
	Application.LoadLevel ("intro");
	}
}
        if (resetnum == 2){
	restart.transform.localPosition = new Vector3(-35, -10, -3);
	restarttext.renderer.material.mainTextureOffset = new Vector2(restarttext.renderer.material.mainTextureOffset.x, 0);
	yes.GetComponent<Restart>().level = true;
}
   if (resetnum == 3){
   info.transform.localPosition = new Vector3(-0.6f, 10.7f, -7);
   }
   if (resetnum == 4){
   transform.localPosition = new Vector3(-100, 0, 0);
   }

   if (resetnum == 7){
   Screen.fullScreen = !Screen.fullScreen;
   print ("full screen switch");
   }

}
public void Update () {
    // tabcount alternates 1, 0, 1 and so on: the first press shows the panel at the spot button 3
    // uses, and the next moves it to x -100.
    if (Input.GetButtonDown ("Info")){
        if (resetnum == 4){
             tabcount += 1;
             if (tabcount == 2){
                 tabcount = 0;
             }

             if (tabcount == 1){
                 transform.localPosition = new Vector3(-0.6f, 10.7f, -7);
             }

             if (tabcount == 0){
                 transform.localPosition = new Vector3(-100, 0, 0);
             }
         }
     }
}
}
