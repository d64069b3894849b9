/*
 * At start, sets this renderer's material from GameMaster's SL: stage 1 gives silver, 3 copper and
 * 4 bronze, while any other stage leaves it unchanged.
 */
using UnityEngine;

[System.Serializable]
public class matchange : MonoBehaviour {
public Material copper;
public Material bronze;
public Material silver;
public int StageNumber = 0;

public void Start () {
	GameObject GameMaster = GameObject.Find("GameMaster");
	StageNumber = GameMaster.GetComponent<master>().SL;
	if (StageNumber == 1){
	renderer.material = silver;
	}
	if (StageNumber == 3){
	renderer.material = copper;
	}
	if (StageNumber == 4){
	renderer.material = bronze;
	}
}
}
