/*
 * Runs a timed intro as two chained coroutines. AnimateLogo waits, then alternates sounds between
 * this object's audio and Logo's audio and finally starts SelectNames. SelectNames sets fadein for
 * four seconds, then moves the camera and makes it orthographic, and after four more seconds
 * places the names and title.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class black : MonoBehaviour
{
    /// <summary>
    /// Nothing plays for the first 7 seconds. At one step both audio sources start together.
    /// </summary>
    public System.Collections.IEnumerator  AnimateLogo (){
        yield return new WaitForSeconds( 7 );
        audio.Play();
        yield return new WaitForSeconds( 0.5F );
        Logo.audio.Play();
        yield return new WaitForSeconds( 1 );
        audio.Play();
        yield return new WaitForSeconds( 0.5F );
        Logo.audio.Play();
        yield return new WaitForSeconds( 0.5F );
        audio.Play();
        yield return new WaitForSeconds( 0.5F );
        Logo.audio.Play();
        audio.Play();
        yield return new WaitForSeconds( 0.5F );
        Logo.audio.Play();
        yield return new WaitForSeconds( 2 );
        // The coroutine is started by its name string, so renaming SelectNames would stop it from
        // being found.
        StartCoroutine( "SelectNames" );
    }

    public System.Collections.IEnumerator  SelectNames (){
        fadein = true;
        yield return new WaitForSeconds( 4 );
        CameraObject.transform.position = new Vector3( 100, 0, -40 );
        CameraObject.camera.isOrthoGraphic = true;
        fadein = false;
        // A zero x scale flattens this object to nothing horizontally. It stays active.
        Vector3 scale = transform.localScale;
        scale.x = 0;
        transform.localScale = scale;
        yield return new WaitForSeconds( 4 );
        showNames = true;
        // The blocker moves relative to where it already is, so every run shifts it 100 more units
        // along negative x.
        blocker.transform.position = blocker.transform.position - new Vector3( 100, 0, 0 );
        Giasu.transform.position = new Vector3( 71, -5.5F, -5 );
        Susil.transform.position = new Vector3( 112, -5.5F, -5 );
        Mizen.transform.position = new Vector3( 93, -5.5F, -5 );
        BowsTitle.transform.position = new Vector3( 67, 9, 13 );
        BowsTitle.transform.localScale = new Vector3( 1.5F, 1, 0.9F );
    }
}
