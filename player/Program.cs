// The engine player's part: starts at a scene (the argument, default 1), then reads one command a
// line from standard input and runs frames as a person plays.
using System;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		Host.Echo = true;
		// A missing argument starts at scene 1. A non-numeric argument throws here, outside the
		// try below, and ends the program.
		Host.Start (args.Length > 0 ? int.Parse (args [0]) : 1);
		string line;
		while (!Host.Ended && (line = Console.ReadLine ()) != null) {
			// Only the first space splits, so "tap 120 40" gives the command tap and rest "120
			// 40", and a blank line gives the empty command.
			string[] word = line.Trim ().Split (' ', 2);
			string rest = word.Length > 1 ? word [1] : "";
			string[] point = rest.Split (' ');
			float x = 0, y = 0;
			// rest counts as a point only when it is exactly two numbers: "120 40" taps those
			// pixels, while "play" fails TryParse and is tapped by name.
			bool isPoint = point.Length == 2 && float.TryParse (point [0], out x) && float.TryParse (point [1], out y);
			try {
				switch (word [0]) {
				case "screen":
					Console.Write (Host.ScreenText ());
					break;
				case "objects":
					Console.Write (Host.ObjectsText ());
					break;
				case "prefs":
					Console.Write (Host.PrefsText ());
					break;
				case "tap":
					if (isPoint)
						Host.Tap (x, y);
					else
						Host.Tap (rest);
					break;
				case "hold":
					if (isPoint)
						Host.Hold (x, y);
					else
						Host.Hold (rest);
					break;
				case "release":
					Host.Release ();
					break;
				case "key":
					Host.Key (rest);
					break;
				case "aim":
					Host.Aim (rest);
					break;
				case "wait":
					Host.Wait (float.Parse (rest));
					break;
				case "load":
					Host.Load (int.Parse (rest));
					break;
				case "quit":
					return;
				case "":
					break;
				default:
					Console.WriteLine ("commands: screen, objects, prefs, tap NAME|X Y, hold NAME|X Y, release, key NAME, aim NAME, wait SECONDS, load N, quit");
					break;
				}
			} catch (Exception e) {
				// A bad number or a name that is not on screen prints the exception's message, and
				// reading goes on.
				Console.WriteLine (e.Message);
			}
		}
	}
}
