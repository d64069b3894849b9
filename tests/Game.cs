using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene through the host's scene builders and drives it with the host's commands.
public static class Game
{
	public static void Start(string scene, string prefs = null)
	{
		// Without a prefs path, each start gets a new temp file, so saved preferences never carry
		// over between tests.
		PlayerPrefs.path = prefs ?? Path.GetTempFileName();
		Screen.width = 800;
		Screen.height = 600;
		Screen.fullScreen = false;
		Scenes.Start(scene);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Execute(line);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Commands.Find(name).GetComponent<T>();
	}
}
