// Plays the game through the host, as a player would, for the tests: each test gets a fresh engine and save file.
using System;
using System.IO;
using DreamLife.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DreamLife.Tests
{
	/// <summary>
	/// Host.Host.Get and PlayerPrefs are static and shared by every test, hence no test
	/// parallelization.
	/// </summary>
	public sealed class Play : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly Host.Host host;
		public readonly string Prefs;

		public Play(string prefs = null)
		{
			Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "dreamlife-" + Guid.NewGuid().ToString("N") + ".prefs");
			host = new Host.Host(output, Prefs);
			host.Start();
		}

		/// <summary>Starts on a save made of these PlayerPrefs values (the rest keep DatabaseManager.OnLoad's
		/// defaults) and continues it from the main menu.</summary>
		public static Play Continue(params (string key, object value)[] save)
		{
			string prefs = Path.Combine(Path.GetTempPath(), "dreamlife-" + Guid.NewGuid().ToString("N") + ".prefs");
			// Set first so these values land in the file the host then opens.
			UnityEngine.PlayerPrefs.FilePath = prefs;
			foreach (var (key, value) in save)
			{
				if (value is int i) UnityEngine.PlayerPrefs.SetInt(key, i);
				else if (value is float f) UnityEngine.PlayerPrefs.SetFloat(key, f);
				else UnityEngine.PlayerPrefs.SetString(key, (string)value);
			}
			UnityEngine.PlayerPrefs.Save();
			Play play = new Play(prefs);
			play.Do("wait 8\npress ClickContinueGameBtn\nwait 2");
			return play;
		}

		/// <summary>Runs host commands, one a line; returns what the host printed for them.</summary>
		public string Do(string commands)
		{
			// Only what these commands print is returned.
			int from = output.GetStringBuilder().Length;
			foreach (string line in commands.Split('\n')) host.Execute(line);
			return output.ToString().Substring(from);
		}

		public object Get(string path)
		{
			return Host.Host.Get(path);
		}

		public string Output { get { return output.ToString(); } }

		/// <summary>The same save, played again from the start.</summary>
		public Play Restart()
		{
			host.Stop();
			return new Play(Prefs);
		}

		public void Dispose()
		{
			host.Stop();
			// Any "exception" printed, matched case-sensitively, fails the test.
			Assert.DoesNotContain("exception", output.ToString());
		}
	}
}
