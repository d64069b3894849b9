/*
 * Stage-picker item: it spins about y by numb degrees per frame while the cursor is over it. On
 * click it stores SLval in master.SL, lights its own label and darkens the three others.
 */
using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour {
public int SLval = 0;
public GameObject gamemaster;
public int numb = 1;
public bool spin = false;
public GameObject SLname;
public GameObject other;
public GameObject other1;
public GameObject other2;

public void OnMouseOver(){
transform.Rotate(0, numb, 0);
}

public void OnMouseDown(){
gamemaster.GetComponent<master>().SL = SLval;
SLname.renderer.material.SetColor("_Emission", Color.yellow);
other.renderer.material.SetColor("_Emission", Color.black);
other1.renderer.material.SetColor("_Emission", Color.black);
other2.renderer.material.SetColor("_Emission", Color.black);
}
}
