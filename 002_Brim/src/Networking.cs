/*
 * Declares a MonoBehaviour whose only member is an empty Main method.
 */
using UnityEngine;

public class Networking : MonoBehaviour {

	 public  void Main () 
	{
	}
	
}
