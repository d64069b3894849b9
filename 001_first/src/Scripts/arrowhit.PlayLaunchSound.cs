/*
 * Waits 0.2 seconds as a coroutine, then plays this object's own audio source.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class arrowhit : MonoBehaviour
{
    public System.Collections.IEnumerator  PlayLaunchSound (){
        yield return new WaitForSeconds( 0.2F );
        audio.Play();
    }
}
