/*
 * Declares a MonoBehaviour whose only member is an empty Main method.
 */
using UnityEngine;

public class AntiHotlink : MonoBehaviour {
	 public void Main () 
	{
	}
}
