// The player: does the host's part of a built player. It opens IntroScene and runs frames at about
// 60 a second of wall-clock time until the application quits.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

Show.Register();
Engine.Open("IntroScene");

var clock = Stopwatch.StartNew();
double last = 0.0;
while (!Engine.Quitting) {
	Thread.Sleep(1000 / 60);
	while (!Console.IsInputRedirected && Console.KeyAvailable) {
		Show.Press(Console.ReadKey(true).Key);
	}
	double now = clock.Elapsed.TotalSeconds;
	Engine.Step((float)(now - last));
	last = now;
}
return 0;
