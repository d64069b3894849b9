/*
 * Picks the orthographic camera size each frame from the screen width, fullscreen state and aspect
 * ratio, and lets held zoom keys adjust whichever size field is in use. Each case reads its own
 * serialized size, so changing the zoom for one ratio leaves the others alone.
 */
using UnityEngine;

[System.Serializable]
public class CameraZoom : MonoBehaviour {
public float camOSize1 = 15;
public float camOSize2 = 10;
public float camOSize3 = 18;
public float camOSize4 = 10;
public float camOSize5 = 10;
public float camOSize6 = 10;

public void Update(){

    // Narrow windows (width under 800) use camOSize6 whatever their aspect.
    if (Screen.width < 800){
     camera.orthographicSize = camOSize6;

    // The field changes after it has been assigned, so the new size shows on the next frame; "="
    // or keypad plus shrinks the size, which zooms in, by 0.2 for each frame the key is held.
    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize6 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize6 += 0.2f;
    }

    }

    // Wider screens pick a size by aspect band: (1, 1.25] is 5:4, (1.25, 1.35] is 4:3, (1.35, 1.5]
    // is 3:2, (1.5, 1.6] is 16:10 and above 1.6 is 16:9. For 1920x1080 the aspect is about 1.78,
    // so camOSize3 applies; an aspect of 1 or less changes nothing here.
    if (Screen.width > 800){
        if (camera.aspect > 1.5f && !(camera.aspect > 1.6f)){
     print ("16:10");
     camera.orthographicSize = camOSize2;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize2 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize2 += 0.2f;
    }
    }

    if (camera.aspect > 1.6f){
	  print ("16:9");
     camera.orthographicSize = camOSize3;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize3 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize3 += 0.2f;
    }
    }

    if (camera.aspect > 1.35f && !(camera.aspect > 1.5f)){
	 print ("3:2");
     camera.orthographicSize = camOSize4;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize4 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize4 += 0.2f;
    }
    }

    if (camera.aspect > 1.25f && !(camera.aspect > 1.35f)){
	   print ("4:3");
     camera.orthographicSize = camOSize5;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize5 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize5 += 0.2f;
    }
    }

    if (camera.aspect > 1 && !(camera.aspect > 1.25f)){
	print ("5:4");
     camera.orthographicSize = camOSize6;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize6 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize6 += 0.2f;
    }
    }
}

    // At exactly 800 wide, a window uses camOSize1 with no key adjustment, while fullscreen uses
    // camOSize6 with it.
    if (Screen.width == 800){
    if (Screen.fullScreen == false){
     camera.orthographicSize = camOSize1;
     }

    if (Screen.fullScreen == true){

     camera.orthographicSize = camOSize6;

    if (Input.GetKey ("=") || Input.GetKey ("[+]")){
	    camOSize6 -= 0.2f;
    }
    if (Input.GetKey ("-") || Input.GetKey ("[-]")){
	    camOSize6 += 0.2f;
    }
    }
    }
}
}
