/*
 * At start, swaps the head object for a stage-specific model chosen by the stage value SL held on
 * the persistent GameMaster object.
 */
using UnityEngine;

[System.Serializable]
public class headswitch : MonoBehaviour {
    public GameObject head;
    public GameObject ghead;
    public GameObject nhead;
    public GameObject shead;
    public int StageNumber = 0;

    public System.Type silver = typeof(Material);
    public System.Type bronze = typeof(Material);
    public System.Type copper = typeof(Material);


public void Start () {
	// The scene must contain an object named GameMaster with a master component.
	GameObject GameMaster = GameObject.Find("GameMaster");
	StageNumber = GameMaster.GetComponent<master>().SL;
	// Stage 1 uses ghead, 3 uses nhead and 4 uses shead, while any other stage keeps head. Destroy
	// is deferred to the end of the frame, so head's transform can still be read for the
	// Instantiate.
	if (StageNumber == 1){
	Destroy(head);
	Instantiate(ghead, head.transform.position, head.transform.rotation);
	}
	if (StageNumber == 3){
	Destroy(head);
	Instantiate(nhead, head.transform.position, head.transform.rotation);
	}
	if (StageNumber == 4){
	Destroy(head);
	Instantiate(shead, head.transform.position, head.transform.rotation);
	}
}
}
