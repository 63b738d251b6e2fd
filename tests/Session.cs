using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the host example in this process with PlayerPrefs of its own, and keeps what it prints.
public abstract class Session : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter stdout = Console.Out;

	protected Session()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
	}

	// Starts the game on the scene and returns what the commands printed.
	protected string Play(string scene, params string[] commands)
	{
		int from = log.GetStringBuilder().Length;
		Host.Start(scene);
		Do(commands);
		return log.ToString().Substring(from);
	}

	protected string Do(params string[] commands)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string c in commands) Host.Run(c);
		return log.ToString().Substring(from);
	}

	protected string Show(string name)
	{
		return Do("show " + name).Trim();
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
}
