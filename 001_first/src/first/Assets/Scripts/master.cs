/*
 * Keeps the selected stage SL alive across scene loads so other scripts can read it.
 */
using UnityEngine;

[System.Serializable]
public class master : MonoBehaviour {
public int SL = 1;

public void Start () {
DontDestroyOnLoad(this);
}
}
