using System;
using GestureRecognizer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs on a new Scene, as the example builds it, and ends with
/// Engine.Quit.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected Scene scene;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		scene = new Scene();
	}

	protected static void Gesture(string name, float score)
	{
		GestureBehaviour.Recognize(new Result { Name = name, Score = score });
	}

	public void Dispose()
	{
		Engine.Quit();
	}
}
