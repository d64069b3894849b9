/*
 * While rotateOn is set, turns the object about its y axis by rotate degrees each frame. It swings
 * one way, pauses, swings back and pauses again, on a cycle driven by steps reaching the four
 * thresholds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class target : MonoBehaviour
{
    public bool rotateOn = false;
    public int steps = 70;
    public int swingdir = 0;
    public int stepnum1 = 100;
    public int stepnum1a = 120;
    public int stepnum2 = 200;
    public int stepnum2a = 220;
    public float rotate = 0.5F;
    public void  Update (){
        if( rotateOn == true ) {
            steps += 1;
            if( swingdir == 0 ) {
                transform.Rotate( 0, rotate, 0 );
            }
            if( swingdir == 1 ) {
                transform.Rotate( 0, rotate * -1, 0 );
            }
            if( steps == stepnum1 ) {
                // A swingdir other than 0 or 1, such as 3, matches neither rotation branch, so the
                // object holds still.
                swingdir = 3;
            }
            if( steps == stepnum1a ) {
                swingdir = 1;
            }
            if( steps == stepnum2 ) {
                swingdir = 3;
            }
            if( steps == stepnum2a ) {
                // Because steps starts at 70, the first forward swing lasts 30 frames. After this
                // reset to 0, each later forward swing lasts 100 frames.
                swingdir = 0;
                steps = 0;
            }
        }
    }
}
