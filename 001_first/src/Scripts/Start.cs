using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

public class arrowhit : MonoBehaviour
{
    public System.Collections.IEnumerator  Start (){
        yield return new WaitForSeconds( 0.2F );
        audio.Play();
    }
}
