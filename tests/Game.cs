using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs and the game's statics are shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays typed lines at the start, as a player does, from cleared prefs.</summary>
public abstract class Game
{
	public const string ToMenuPage = "wait 8.1\n";
	/// <summary>Through the mode menu and the loading page to the first frames of the race.</summary>
	public const string ToRace = ToMenuPage + "click startgame\nclick Acci\nwait 10.1\n";
	public const string ToMenu = ToRace + "click mainmenuBtn\nwait 0.1\n";

	protected Game () { PlayerPrefs.DeleteAll (); }

	protected static string Play (string lines, bool android = false)
	{
		StringWriter output = new StringWriter ();
		Program.Run (new StringReader (lines), output, android);
		return output.ToString ();
	}

	/// <summary>The screens printed by show, in order, each with the lines logged after it.</summary>
	protected static string[] Shows (string output) { return output.Split ("scene ").Skip (1).ToArray (); }

	/// <summary>The screen's line of the active object name, or null.</summary>
	protected static string Line (string screen, string name)
	{
		return screen.Split ('\n').FirstOrDefault (l => l.Trim ().Split (' ')[0] == name);
	}
}
