using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the splash with nothing saved, and reads what the game prints.
public abstract class Play
{
	private readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
		Array.Clear(AudioListener.spectrum);
		Program.Build();
		Load(0);
	}

	protected string Log => log.ToString();

	protected static void Load(int scene)
	{
		Application.LoadLevel(scene);
		Program.Wait(Program.FrameTime);
	}

	protected static GameObject Find(string name) => Program.Find(name);
}
