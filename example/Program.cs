// The start: plays Unity's part. It builds the scenes (Scenes.cs), reads typed lines and turns each
// into input, overlaps or a look at the screen, then plays one frame.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public const string PrefsFile = "playerprefs.txt";

	public static void Main (string[] args)
	{
		// Saved values are loaded before the run and written back after it, so a script's
		// Application.Quit, a typed quit or the end of input all still keep what the scripts
		// stored.
		PlayerPrefs.Load (PrefsFile);
		Run (Console.In, Console.Out, args.Contains ("--android"));
		PlayerPrefs.Save (PrefsFile);
	}

	/// <summary>Launches at scene splash and plays the typed lines until quit or their end.</summary>
	public static void Run (TextReader input, TextWriter output, bool android)
	{
		Engine.Out = output;
		Scenes.Register ();
		Engine.Start ("splash", android);
		string line;
		// The loop ends once a script has called Application.Quit, which sets Engine.quit, or on a
		// typed quit, or when input runs out. Blank lines play no frame.
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "quit") break;
			int frames = Do (w, output);
			// Quit is checked again between frames, so a long wait stops at the frame where the
			// game quits.
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame ();
		}
	}

	/// <summary>Acts on one typed line; returns the frames to play after it.</summary>
	static int Do (string[] w, TextWriter output)
	{
		switch (w[0]) {
		case "wait":
			// Seconds become frames of Engine.FrameLength (0.02): wait 1 plays 50 frames and wait
			// 0.5 plays 25. A wait of 0 plays none, while every other line plays one frame so that
			// its input or overlap is handled.
			return (int)Math.Round (Number (w[1]) / Engine.FrameLength);
		case "show":
			Show (output);
			return 1;
		case "key":
			// The key counts only for the frame that follows, since each frame ends by clearing
			// the pressed keys.
			Engine.KeyDown (Enum.Parse<KeyCode> (w[1]));
			return 1;
		case "axis":
			Engine.SetAxis (w[1], Number (w[2]));
			return 1;
		case "tilt":
			Input.acceleration = new Vector3 (Number (w[1]), 0, 0);
			return 1;
		}
		// Lookups see active objects only, by name or by an a/b path, and the first match in tree
		// order wins, so a same-named child of a hidden panel is not reached.
		GameObject a = w.Length > 1 ? GameObject.Find (w[1]) : null;
		GameObject b = w.Length > 2 ? GameObject.Find (w[2]) : null;
		// A missing first or second name is reported and still costs a frame. A one-word line that
		// is no command also lands here, with an empty name.
		if (a == null || (w.Length > 2 && b == null)) {
			output.WriteLine ("no active object " + (a == null ? w.ElementAtOrDefault (1) : w[2]));
			return 1;
		}
		switch (w[0]) {
		case "click":
			// A click is a full tap: press, release, then OnClick, each sent to every enabled
			// behaviour of the object.
			Engine.Send (a, "OnPress", true);
			Engine.Send (a, "OnPress", false);
			Engine.Send (a, "OnClick");
			break;
		case "press":
		case "release":
			Engine.Send (a, "OnPress", w[0] == "press");
			break;
		case "enter":
		case "exit":
			// enter records the pair, so both objects get OnTriggerStay each frame until exit.
			Engine.Trigger (a, b, w[0] == "enter");
			break;
		case "collide":
		case "part":
			Engine.Collide (a, b, w[0] == "collide");
			break;
		default:
			output.WriteLine ("unknown line " + w[0]);
			break;
		}
		return 1;
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static string F (float f) { return f.ToString ("0.###", CultureInfo.InvariantCulture); }

	/// <summary>The screen as text: the header, then the active objects as a tree.</summary>
	static void Show (TextWriter output)
	{
		output.WriteLine ("scene " + Engine.scene + "  time " + F (Time.time) + "  timeScale " + F (Time.timeScale) + "  volume " + F (AudioListener.volume) + "  sleepTimeout " + Screen.sleepTimeout);
		foreach (GameObject g in Engine.roots.ToList ())
			Show (output, g, "");
	}

	static void Show (TextWriter output, GameObject g, string indent)
	{
		// An inactive object hides its whole subtree, even children whose own flag is on.
		if (!g.activeSelf) return;
		StringBuilder line = new StringBuilder (indent + g.name);
		Vector3 p = g.transform.localPosition;
		Quaternion r = g.transform.localRotation;
		// A zero position, and a rotation with zero x, y and z such as identity, are left out to
		// keep lines short.
		if (p.x != 0 || p.y != 0 || p.z != 0)
			line.Append (" (" + F (p.x) + ", " + F (p.y) + ", " + F (p.z) + ")");
		if (r.x != 0 || r.y != 0 || r.z != 0)
			line.Append (" rotation (" + F (r.x) + ", " + F (r.y) + ", " + F (r.z) + ", " + F (r.w) + ")");
		foreach (Component c in Engine.Components (g)) {
			if (c is UILabel label) line.Append (" \"" + label.text + "\"");
			if (c is UITexture texture && texture.mainTexture != null) line.Append (" texture " + texture.mainTexture.name);
			if (c is Animation animation && animation.playing != null) line.Append (" clip " + animation.playing);
			// Every listed type derives from Behaviour, so the cast holds. Only disabled ones are
			// noted, as in "Renderer off".
			if ((c is UISprite || c is UITexture || c is Renderer || c is Collider || c is AudioSource) && !((Behaviour)c).enabled)
				line.Append (" " + c.GetType ().Name + " off");
		}
		output.WriteLine (line);
		foreach (Transform child in g.transform)
			Show (output, child.gameObject, indent + "  ");
	}
}
