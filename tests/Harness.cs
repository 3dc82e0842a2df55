/*
 * Base class for the game's xUnit tests. Its constructor wipes engine state and player prefs,
 * resets the static game fields by rerunning their type initializer, sets two static flags, sends
 * console output to a buffer and starts the program. Tests then drive the game through script
 * lines passed to Program.Execute, and check what was written through Output. Dispose puts the
 * console back. The assembly attribute turns off parallel tests because every test shares this
 * static state and the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for each test, as a new install, and keeps what it writes.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// Running the static constructor again puts every StaticVariables field back to its
		// initial value, so no test sees totals left by an earlier one.
		typeof(StaticVariables).TypeInitializer.Invoke(null, null);
		MenuHandler.reachedupgrade = 1;
		Purchaser.paid = false;
		Console.SetOut(output);
		Program.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) {
			Program.Execute(line);
		}
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>
	/// The 1.5 second wait lets the page change finish before the next step runs.
	/// </summary>
	protected static void Menu(string button) { Run("MenuHandler.OnButtonClick " + button, "wait 1.5"); }

	protected static void ToCarSelection(int level = 1)
	{
		Run("wait 2");
		Menu("Play");
		Run("press Lvl" + level + "/Unlocked");
		Menu("Lvls");
		Run("MenuHandler.OnButtonClick HideDiscount", "wait 0.6");
	}

	protected static void PlayLevel(int level = 1)
	{
		ToCarSelection(level);
		Run("MenuHandler.OnButtonClick Play", "wait 1");
		// The instruction popup does not appear on every run, so Ok is pressed only when the game
		// is waiting on it.
		if (StaticVariables.mGameState == eGAMESTATE.Instruction) {
			Run("UIHandler.OnButtonClick Ok");
		}
	}

	protected static CarController Car(bool ai = false)
	{
		// Returns the first controller whose isAICar matches the flag, or null when there is none.
		return Array.Find(UnityEngine.Object.FindObjectsOfType<CarController>(), c => c.isAICar == ai);
	}
}
