// The Unity player's part: registers the scenes, loads the first ("mainmenu" unless another is
// named), then reads commands, one a line, until the end of its input.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(args.Length > 0 ? args[0] : "mainmenu");
Host.Frame();
for (string line; (line = Console.ReadLine()) != null;) {
	var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	switch (word[0]) {
	case "click": Host.Click(Number(word[1]), Number(word[2])); break;
	case "key": Host.Key(Enum.Parse<KeyCode>(word[1])); break;
	case "wait": Host.Run(Number(word[1])); break;
	case "fire": Scenes.Fire(); Host.Frame(); break;
	case "screen": foreach (var d in Host.Drawn) Console.WriteLine(d); break;
	case "objects": foreach (var g in Host.Objects()) Console.WriteLine(g.name + " " + g.tag + " " + g.transform.position); break;
	default: Console.WriteLine("commands: click X Y, key Escape, wait SECONDS, fire, screen, objects"); break;
	}
}

static float Number (string text) {
	return float.Parse(text, CultureInfo.InvariantCulture);
}
