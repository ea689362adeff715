// The tests' base: a fresh stand-in and PlayerPrefs file for each test, and no exception left in the game's messages.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		UnityHost.Reset(prefsPath);
	}

	// A trigger zone, found by its tag.
	protected static GameObject Zone(string tag)
	{
		GameObject zone = UnityHost.Create(tag, null, tag);
		UnityHost.Add<Collider>(zone);
		return zone;
	}

	public void Dispose()
	{
		File.Delete(prefsPath);
		Assert.Empty(UnityHost.Errors);
	}
}
