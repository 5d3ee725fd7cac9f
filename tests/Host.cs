// Plays Unity's part for the tests: a fresh world per test, objects built as a scene sets them,
// frames run and keys held.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
	protected readonly List<string> Log = new List<string>();

	protected Host()
	{
		Engine.Reset();
		Application.logMessageReceived += (message, stackTrace, type) => Log.Add(message);
	}

	protected static GameObject Obj(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, tag).AddComponent<T>();
	}

	/// <summary>Runs frames of the given length; the scene's first frame is the one of length 0.</summary>
	protected static void Run(int frames, float seconds = 0.25f)
	{
		for (var i = 0; i < frames; i++) Engine.Frame(seconds);
	}

	protected static void Hold(KeyCode key, int frames)
	{
		Input.Press(key);
		Run(frames);
		Input.Release(key);
	}

	protected int Count(string text)
	{
		return Log.FindAll(line => line == text).Count;
	}
}
