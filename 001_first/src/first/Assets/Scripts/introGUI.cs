/*
 * Menu item script: objects numbered below 10 stay hidden until black.showNames turns true, and
 * object 2 works as a button that highlights on hover and loads Level1 on click.
 */
using UnityEngine;

[System.Serializable]
public class introGUI : MonoBehaviour {
public int timer = 1;
public int @object = 1;
public GameObject CameraObject;
public GameObject blackScreen;
public bool show = false;

public void Update() {
if (@object < 10){
show = blackScreen.GetComponent<black>().showNames;
    if (show == true){
     // Nothing in this script hides the object again once it is shown.
     renderer.enabled = true;
    }
 }
}

public void Start() {
if (@object < 10){
 renderer.enabled = false;
}
}

public void OnMouseEnter(){
  if (@object == 2){
  renderer.material.SetColor("_Emission", Color.yellow);
  }
}

public void OnMouseExit(){
  if (@object == 2){
  renderer.material.SetColor("_Emission", Color.black);
  }
}

public void OnMouseDown(){
  if (@object == 2){
  Application.LoadLevel ("Level1");
  }
}
}
