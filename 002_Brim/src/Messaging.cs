/*
 * Prints each broadcast text and shows the latest as an on-screen label.
 */
using UnityEngine;

public class Messaging : MonoBehaviour
{
	private string message = "";

	public void broadcast(string text)
	{
		message = text;
		print(text);
	}

	public void OnGUI()
	{
		if(message != "")
			GUILayout.Label(message);
	}
}
