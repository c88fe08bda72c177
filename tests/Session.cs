// A game session for a test: fresh engine, prefs in memory, the host's own scenes and commands,
// and everything printed kept in a list.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session
{
	protected readonly List<string> Log = new List<string>();

	protected Session()
	{
		Scenes.Setup(null);
		UnityEngine.Random.InitState(7);
		Engine.Output = Log.Add;
	}

	/// <summary>Sets prefs as a prefs file would hold them, then loads the scene.</summary>
	protected void Start(string scene, params (string key, int value)[] prefs)
	{
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Log.Clear();
		Engine.LoadScene(scene);
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Run(c);
	}

	/// <summary>The printed lines without their time stamps.</summary>
	protected List<string> Heard { get { return Log.Select(l => l.Substring(l.IndexOf(' ') + 1)).ToList(); } }

	protected void Forget() { Log.Clear(); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static GameObject[] All(string name)
	{
		return Engine.Objects().Where(g => g.name == name).ToArray();
	}
}
