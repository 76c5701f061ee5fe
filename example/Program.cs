// The example's start: it reads the input from standard input, a line at a time, and prints the screen
// after each line, as the engine would show it. Not the engine.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
	if (!Host.Run(line))
		continue;
	Console.WriteLine($"t={Time.time:0.00}  level: {Application.loadedLevelName}");
	foreach (var (place, text) in GUI.labels)
		Console.WriteLine($"  label at ({place.x:0}, {place.y:0}): {text}");
	foreach (var g in Engine.objects)
	{
		var anim = g.GetComponent<Animation>();
		var light = g.GetComponent<Light>();
		var audio = g.GetComponent<AudioSource>();
		Console.WriteLine($"  {g.name} at {g.transform.position}, facing {g.transform.rotation.eulerAngles.y:0}"
			+ (anim ? ", playing " + anim.playing : "") + (light ? $", light {light.intensity:0.00}" : "")
			+ (audio && audio.isPlaying ? ", sound played" : ""));
	}
	Console.WriteLine();
}
