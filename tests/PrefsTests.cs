/*
 * Round-trips a string, an int and a SecureDataManager object through the secure prefs. It then
 * reads the raw prefs file to check that a key name is readable while values and field names do
 * not appear.
 */
using System.IO;
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class Stats
{
	public int kills;
}

public class PrefsTests
{
	[Fact]
	public void ValuesRoundTripEncryptedAndDataManagerKeepsWhatItSaved()
	{
		PlayerPrefs.DeleteAll();
		SecurePlayerPrefs.SetString("pilot", "Robo-42");
		SecurePlayerPrefs.SetInt("score", 1234567);
		Assert.Equal("Robo-42", SecurePlayerPrefs.GetString("pilot"));
		Assert.Equal(1234567, SecurePlayerPrefs.GetInt("score"));
		Assert.Equal(0, SecurePlayerPrefs.GetInt("missing"));

		SecureDataManager<Stats> manager = new SecureDataManager<Stats>("stats");
		Stats saved = new Stats { kills = 5 };
		manager.Save(saved);
		Assert.Same(saved, manager.Get());
		// A fresh manager has to read the saved object back from prefs rather than from the first
		// manager.
		Assert.Equal(5, new SecureDataManager<Stats>("stats").Get().kills);

		string file = File.ReadAllText(PlayerPrefs.path);
		Assert.Contains("pilot", file);
		Assert.DoesNotContain("Robo-42", file);
		Assert.DoesNotContain("1234567", file);
		Assert.DoesNotContain("kills", file);
	}
}
