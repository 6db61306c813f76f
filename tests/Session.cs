using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's start as a fresh launch: empty PlayerPrefs but for the values given, a network and
/// time running; it records what is printed.
/// </summary>
public class Session {
	readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Session(params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt(key, value);
		}
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Time.timeScale = 1f;
		Console.SetOut(output);
		host = new Host();
	}

	/// <summary>
	/// A session that has loaded the race scene in the given mode through the menu.
	/// </summary>
	public static Session Race(int mode, params (string key, int value)[] prefs) {
		Session session = new Session(prefs).Do("LoadGame " + mode, "wait 1");
		Assert.Equal(1, session.host.scene);
		return session;
	}

	public Session Do(params string[] commands) {
		foreach (string command in commands) {
			host.Command(command);
		}
		return this;
	}

	public int Printed(string line) => output.ToString().Split('\n').Count(printed => printed == line);

	public Transform Rider(int agent) => host.race.aiAgent[agent].transform;
}
