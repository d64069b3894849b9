/*
 * Steps the game through six levels and a game-over state. Other code raises advanceLevel or
 * repeatLevel; Update then counts frames and shows the level intro. On the 25th frame an advance
 * rearranges walls, paddles and target for the new level, and either path then clears its flag and
 * the per-level score.
 */
using UnityEngine;

[System.Serializable]
public class levelsMaster : MonoBehaviour {
public int level = 1;
public Material levelnum;
public GameObject pointmeter;
public GameObject arrowsmeter;
public GameObject targFrame;
public GameObject paddle1;
public GameObject paddleswing1;
public GameObject paddle2;
public GameObject paddleswing2;
public GameObject wall1;
public GameObject target;
public GameObject gameover;

public int thislevelScore = 0;
public int totalScore = 0;

public bool advanceLevel = false;
public bool repeatLevel = false;
public int timer = 0;
public GameObject levelIntro;
public bool clearLevel = false;

public GameObject scoreinfo;

public GameObject consoleBlocker;

public void Start(){
// Offsets pick regions of the levelnum texture: (0, 0.5) here for level 1, and x 0.28, 0.53 and
// 0.75 for levels 2 to 4.
levelnum.mainTextureOffset = new Vector2(0, levelnum.mainTextureOffset.y);
levelnum.mainTextureOffset = new Vector2(levelnum.mainTextureOffset.x, 0.5f);
}
public void Update () {
// advanceLevel and repeatLevel share timer, so each relies on the other not being set in the same
// frame.
if (advanceLevel == true){
timer+=1;
    if (timer == 20){
	// The score is banked before the level changes; the intro is skipped when leaving level 6 for
	// the game-over state.
	totalScore += thislevelScore;
        if(level < 6){
	levelIntro.transform.localPosition = new Vector3(-0.15f, 10, -2);
	// clearLevel stays true for frames 20 to 24 and drops at frame 25.
	clearLevel = true;
	}
    }
    if (timer == 25){
	level++;
	// level is incremented first, so this branch runs only if level was 0 beforehand.
	if (level == 1){
	   //structure
	   targFrame.transform.localPosition = new Vector3(-24, 5.7f, -5);
	   wall1.transform.localPosition = new Vector3(5.5f, 35, -1);
	   paddle1.transform.localPosition = new Vector3(-3.5f, 38, -8.5f);
	}
	if (level == 2){
	   //structure
	   wall1.transform.localPosition = new Vector3(5.6f, 3.4f, -6);
	   targFrame.transform.localPosition = new Vector3(-30, 5.7f, -6.2f);

	   levelnum.mainTextureOffset = new Vector2(0.28f, levelnum.mainTextureOffset.y);
	}
	if (level == 3){
	   //structure
	   wall1.transform.localPosition = new Vector3(5.5f, 35, -1);
	   paddle1.transform.localPosition = new Vector3(-3.5f, 8, -4.7f);
	   paddleswing1.GetComponent<paddle>().rotateOn = true;

	   levelnum.mainTextureOffset = new Vector2(0.53f, levelnum.mainTextureOffset.y);
	}
	if (level == 4){

	   // Moves paddle1 back to y 38, the same height the level 1 branch uses.
	   paddle1.transform.localPosition = new Vector3(-3.5f, 38, -4.7f);
	   paddleswing1.GetComponent<paddle>().rotateOn = false;


	   //frame move
	   targFrame.transform.localPosition = new Vector3(-32, 5.6f, -6);

	   //targ spin
	   target.GetComponent<target>().rotateOn = true;
	   targFrame.audio.Play();

	   levelnum.mainTextureOffset = new Vector2(0.75f, levelnum.mainTextureOffset.y);
	}
	if (level == 5){
	   //structure
	   paddle1.transform.localPosition = new Vector3(-14.5f, 6, -7);
	   paddleswing1.GetComponent<paddle>().rotateOn = true;
	   paddle2.transform.localPosition = new Vector3(-0.6f, 6.8f, -9);
	   paddleswing2.GetComponent<paddle>().rotateOn = true;
	   wall1.transform.localPosition = new Vector3(10, 3, -4);

	   //targ move
	   target.GetComponent<target>().rotateOn = false;
	   // Resetting to identity before Rotate gives a fixed 275° z tilt wherever the spin stopped.
	   target.transform.rotation = Quaternion.identity;
	   target.transform.Rotate(0, 0, 275);
	   targFrame.audio.Stop();

	   levelnum.mainTextureOffset = new Vector2(0, levelnum.mainTextureOffset.y);
	   levelnum.mainTextureOffset = new Vector2(levelnum.mainTextureOffset.x, 0);
	}
	if (level == 6){
	   //structure
	   wall1.transform.localPosition = new Vector3(-4.8f, 3.3f, -9);
	   paddle2.transform.localPosition = new Vector3(8, 7, -9);

	   //targ spin
	   target.GetComponent<target>().rotateOn = true;
	   targFrame.audio.Play();

	   levelnum.mainTextureOffset = new Vector2(0.25f, levelnum.mainTextureOffset.y);
	   levelnum.mainTextureOffset = new Vector2(levelnum.mainTextureOffset.x, -0.05f);
	}
	// Level 7 is the game-over state.
	if (level == 7){
          gameover.transform.localPosition = new Vector3(-0.15f, 12.45f, -2);
          gameover.audio.Play();
          scoreinfo.GetComponent<score>().gameover = true;
          consoleBlocker.transform.localPosition = new Vector3(51, -19, -24); 
	}
	// These resets run after every level change, including game over.
	timer = 0;
	clearLevel = false;
	thislevelScore = 0;
	advanceLevel = false;
    }
}
// Repeats the current level with the same timing, but level is unchanged and thislevelScore is
// dropped without being added to totalScore.
if (repeatLevel == true){
timer+=1;
    if (timer == 20){
	levelIntro.transform.localPosition = new Vector3(-0.15f, 10, -2);
    }
    if (timer == 22){
	// Here clearLevel is true for frames 22 to 24, later than on an advance.
	clearLevel = true;
    }
    if (timer == 25){
	timer = 0;
	clearLevel = false;
	thislevelScore = 0;
	repeatLevel = false;
    }
}
}
}
