using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, and reads what it then shows, prints and saves.
public abstract class Play {
	StringWriter printed = new StringWriter();

	protected Play () {
		Console.SetOut(printed);
		Console.SetError(TextWriter.Null);
		Host.Reset();
		Scenes.Register();
	}

	protected static void Start (string scene) {
		Application.LoadLevel(scene);
		Host.Frame();
	}

	// From the main menu, its buttons slid in, to the map.
	protected static void ToMap () {
		Start("mainmenu");
		Host.Run(2);
		Host.Click(800, 380);
		Host.Frame();
	}

	// Through the map into mission n, unlocked for the test.
	protected static void ToMission (int n) {
		ToMap();
		PlayerPrefs.SetInt("Mission" + n, 1);
		var buttons = new[] { 80, 316, 282, 286, 384, 486, 542, 402, 620, 232, 810, 282, 960, 386, 810, 476 };
		Host.Click(buttons[2 * n - 2], buttons[2 * n - 1]);
		Host.Frame();
	}

	protected static void KillBothEnemies () {
		Scenes.Fire();
		Host.Run(1);
		Scenes.Fire();
		Host.Run(4);
	}

	protected static bool Shows (string what) {
		return Host.Drawn.Any(d => d.StartsWith(what));
	}

	protected int Printed (string start) {
		return printed.ToString().Split('\n').Count(l => l.StartsWith(start));
	}

	protected string Scene {
		get { return printed.ToString().Split('\n').Last(l => l.StartsWith("load ")).Substring(5).TrimEnd(); }
	}

	protected static GameObject Named (string name) {
		return Host.Objects().FirstOrDefault(g => g.name == name);
	}

	protected static T Find<T> () where T : UnityEngine.Object {
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}
