// The start: loads level 0 and plays one frame of 0.02 s for each line of standard input.
//   a line lists the keys and buttons held in that frame (z x y n up down left right return f2 escape Fire5 Fire6
//   Changer); an empty line is a frame with nothing held; "wait S" runs S seconds with nothing held;
//   "click X Y" clicks the mouse at that screen point; a line starting with # is a comment.
// After each line it prints what was heard or loaded, then, where it differs from its last print, the screen of
// the last frame: the camera views on it and the GUI. It stops at the end of input or when the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Levels.Register();
Engine.LoadLevel(0);
List<string> shown = new List<string>();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length > 0 && words[0].StartsWith("#")) continue;
	if (words.Length == 2 && words[0] == "wait")
	{
		int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.StepTime);
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step();
	}
	else if (words.Length == 3 && words[0] == "click")
		Engine.Step(null, new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
	else Engine.Step(words);

	Console.WriteLine($"== {line.Trim()}  (level {Application.loadedLevel}, {Time.timeSinceLevelLoad:0.00} s in)");
	foreach (var heard in Engine.Events.GroupBy(e => e))
		Console.WriteLine(heard.Count() == 1 ? $"> {heard.Key}" : $"> {heard.Key} (x{heard.Count()})");
	Engine.Events.Clear();
	List<string> screen = Engine.Views.Where(c => c.rect.width > 0 && c.rect.height > 0)
		.Select(c => $"view {c.name} {c.rect} at {c.transform.position} facing {c.transform.forward}")
		.Concat(Engine.Gui.Select(r => r.ToString())).ToList();
	if (screen.SequenceEqual(shown)) continue;
	shown = screen;
	foreach (string item in screen) Console.WriteLine("  " + item);
}
if (Engine.QuitRequested) Console.WriteLine("== quit");
