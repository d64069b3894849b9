/*
 * Drives the intro and level-select screens. After a start delay it fades a GUI element in toward
 * half opacity or out, and from the first frame it blinks chooseText. Start places the camera and
 * launches Animate, which moves the camera. A click stops Animate and runs Select, which moves the
 * camera again and then loads the other scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class black : MonoBehaviour {
    private float timeLeft = 0.5f;
    public bool fadein = false;
    public float fadeDuration = 0.5f;
    public float initialDelay = 5;
    public GameObject CameraObject;
    public GameObject Mizen;
	public GameObject Giasu;
	public GameObject Susil;
	public GameObject Netik;
	public GameObject BowsTitle;
	public GameObject Logo;
	public bool animate = true;
    public GameObject chooseText;
	public int timer = 0;
	public GameObject blocker;
	public bool showNames = false;

	/// <summary>
	/// Reads and writes the colour of the attached GUITexture, falling back to treating the element
	/// as a GUIText.
	/// </summary>
	private Color GuiColor {
		get {
			GUITexture texture = guiElement as GUITexture;
			if (texture != null) return texture.color;
			return ((GUIText)guiElement).color;
		}
		set {
			GUITexture texture = guiElement as GUITexture;
			if (texture != null) texture.color = value;
			else ((GUIText)guiElement).color = value;
		}
	}

	public void OnMouseDown(){

		StopCoroutine("Animate");
		StartCoroutine("Select");
	}

	public IEnumerator Animate(){
        yield return null;
		while(animate == true){

		// Start places the camera at exactly z -11.65, so this forward step runs only if the
		// camera sits further back.
		if(CameraObject.transform.position.z < -11.65f){
        yield return null;
		Vector3 localPosition = CameraObject.transform.localPosition;
		localPosition.z += 0.5f;
		CameraObject.transform.localPosition = localPosition;
        yield return null;
        yield return null;
        yield return null;
        }
        yield return null;
		// Lerp clamps its factor to 1, so at 60 fps (deltaTime about 0.017, factor about 1.7) the
		// camera rises the full 5 units on each pass.
		CameraObject.transform.position = Vector3.Lerp(CameraObject.transform.position, new Vector3(CameraObject.transform.position.x, CameraObject.transform.position.y + 5, CameraObject.transform.position.z) , Time.deltaTime * 100);
        yield return null;
        yield return null;
        }
	}
	public IEnumerator Select(){
		// Clearing the flag also ends any Animate loop that is still running.
		animate = false;


        yield return null;
        yield return null;
		// Pushes the camera back 7.5 local units every two frames for as long as its world z is
		// above -7.
		while(CameraObject.transform.position.z > -7){
		Vector3 localPosition = CameraObject.transform.localPosition;
		localPosition.z -= 7.5f;
		CameraObject.transform.localPosition = localPosition;
        yield return null;
        yield return null;
		}
		yield return null;
        yield return null;
        yield return null;
        // Loads whichever of the two scenes is not current, so the same script serves both.
        if(Application.loadedLevelName == "intro")
		Application.LoadLevel("levelSelect");
        if(Application.loadedLevelName == "levelSelect")
		Application.LoadLevel("intro");
		}

	public void Start () {
	// The camera must be in perspective mode for the z moves to change the view.
	CameraObject.camera.isOrthoGraphic = false;
	CameraObject.transform.position = new Vector3( 0 ,1.5f ,-11.65f);
	StartCoroutine("Animate");
	StartCoroutine("AnimateLogo");
	}
public void Awake () {  //set the initial time
      timeLeft = fadeDuration;
}
 
public void Update () {

if (initialDelay > 0){
initialDelay -= Time.deltaTime;
}

 
else if (fadein == true){
     fade(true);
} else fade(false);
 
// Counts frames, not time: emission is yellow for timer values 1 to 39 and black from 40 to 80,
// and the reset at 80 makes the next frame 1 again, giving an 80-frame blink that also runs during
// the initial delay.
timer +=1;
if(timer == 1){
    chooseText.renderer.material.SetColor("_Emission", Color.yellow);
}
if(timer == 40){
    chooseText.renderer.material.SetColor("_Emission", Color.black);
}
if(timer == 80){
    timer = 0;
}
}
 
/// <summary>
/// timeLeft is shared by both directions and is reset to fadeDuration only once the target alpha is
/// reached, so switching direction mid-fade carries on from the remaining time.
/// </summary>
public void fade(bool direction){
if (direction){         //if fadein is on
 
   if(GuiColor.a < 0.5f){
       timeLeft -= Time.deltaTime;
       Color color = GuiColor;
       // With fadeDuration 0.5, after 0.25 s timeLeft is 0.25 and alpha is 0.5 - 0.5/2 = 0.25; it
       // reaches 0.5 when timeLeft hits 0.
       color.a = 0.5f - (timeLeft / fadeDuration) / 2;   //fade everything
       GuiColor = color;
   }
   else timeLeft = fadeDuration;
 
}else{ //else fade out
 
   if(GuiColor.a > 0){
       timeLeft -= Time.deltaTime;     //the fade
       Color color = GuiColor;
       // Mirrors the fade in: alpha starts at 0.5 and falls to 0 as timeLeft runs out.
       color.a = (timeLeft / fadeDuration) / 2;
       GuiColor = color;
   }
   else timeLeft = fadeDuration;
}
}

}
