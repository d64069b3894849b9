/*
 * Each frame sets the AudioSource clip to Clip1 through Clip4 according to audioclip; any other
 * value leaves the current clip in place.
 */
using UnityEngine;

[System.Serializable]
public class consoleAudioMaster : MonoBehaviour {
public AudioClip Clip1;
public AudioClip Clip2;
public AudioClip Clip3;
public AudioClip Clip4;

public int audioclip = 1;

public void Update () {
if (audioclip == 1){
        audio.clip = Clip1;
}

if (audioclip == 2){
        audio.clip = Clip2;
}

if (audioclip == 3){
        audio.clip = Clip3;
}

if (audioclip == 4){
        audio.clip = Clip4;
}
}
}
