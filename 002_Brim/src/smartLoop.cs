/*
 * Plays the attached clip as a one-shot every loopLength seconds; gaps shorter than the clip make
 * plays overlap.
 */
using UnityEngine;
using System.Collections;

public class smartLoop : MonoBehaviour
{
	
	public float loopLength;
	 public IEnumerator Start()
	{
			while (true) {
				audio.PlayOneShot (audio.clip);
				yield return new WaitForSeconds (loopLength);
			}
	}
}
