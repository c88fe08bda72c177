// The host's commands: what a player does (taps, drags, waiting) and what they can look at (show).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	const string Help = "commands: wait S | click X Y | drag X1 Y1 X2 Y2 | down X Y | move X Y | up X Y | show [TEXT] | quit";

	/// <summary>Runs one command line; false once the player quits.</summary>
	public static bool Run(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs of
		// spaces, so a blank line gives no words and keeps the input loop going.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// Every word after the command is parsed with the invariant culture, and a word that fails
		// becomes NaN. For example, "click 3 x" gives [3, NaN], so numbers is false.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		bool numbers = !n.Any(float.IsNaN);
		switch (words[0])
		{
			case "quit":
				return false;
			// The when guards send a wrong argument count or a non-number to the default case,
			// which prints Help and changes nothing.
			case "wait" when numbers && n.Length == 1:
				Engine.Run(n[0]);
				break;
			case "click" when numbers && n.Length == 2:
				Engine.Press(n[0], n[1]);
				Engine.Frame();
				Engine.Release(n[0], n[1]);
				Engine.Frame();
				break;
			case "drag" when numbers && n.Length == 4:
				Engine.Press(n[0], n[1]);
				Engine.Frame();
				// Ten moves of a tenth each, one frame apart. For "drag 0 0 10 0" the pointer goes
				// to x = 1, 2, ... 10, so the last move lands exactly on the end point.
				for (int i = 1; i <= 10; i++)
				{
					Engine.MoveMouse(n[0] + (n[2] - n[0]) * i / 10, n[1] + (n[3] - n[1]) * i / 10);
					Engine.Frame();
				}
				// The button stays held at the end point for 5 * Engine.Step before it is released
				// there.
				Engine.Run(5 * Engine.Step);
				Engine.Release(n[2], n[3]);
				Engine.Frame();
				break;
			case "down" when numbers && n.Length == 2:
				Engine.Press(n[0], n[1]);
				Engine.Frame();
				break;
			case "move" when numbers && n.Length == 2:
				Engine.MoveMouse(n[0], n[1]);
				Engine.Frame();
				break;
			case "up" when numbers && n.Length == 2:
				Engine.Release(n[0], n[1]);
				Engine.Frame();
				break;
			case "show":
				Show(words.Length > 1 ? string.Join(" ", words.Skip(1)) : "");
				break;
			default:
				Engine.Output(Help);
				break;
		}
		return true;
	}

	/// <summary>One line for each active object whose name or tag holds the text, then each fade's level.</summary>
	static void Show(string text)
	{
		foreach (GameObject g in Engine.Objects())
		{
			// The match is case-insensitive and is tried against the name and the tag.
			if (g.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0 && g.tag.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0) continue;
			// The Untagged tag is left out of the line, and the Vector2 casts drop z from the
			// position and the scale.
			string line = "  " + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]")
				+ " at " + (Vector2)g.transform.position + " scale " + (Vector2)g.transform.localScale;
			SpriteRenderer r = g.GetComponent<SpriteRenderer>();
			if (r != null) line += " sprite " + (r.sprite == null ? "none" : r.sprite.name) + " order " + r.sortingOrder;
			tk2dTextMesh t = g.GetComponent<tk2dTextMesh>();
			if (t != null) line += " text \"" + t.text + "\"";
			Engine.Output(line);
		}
		// Fades are listed after every object line, each level written to two decimals with the
		// invariant culture.
		foreach (Fading f in Engine.Objects().Select(g => g.GetComponent<Fading>()).Where(f => f != null))
			Engine.Output("  fade " + f.name + " " + f.Level.ToString("0.00", CultureInfo.InvariantCulture));
	}
}
