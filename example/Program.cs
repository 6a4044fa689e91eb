// The start: plays the chart shipped in src/ with the timed input on standard input, then prints the tally.
using System;

// The chart path is relative, so this runs from the folder that holds src.
Scene.Play("src/chart.txt", Console.In);
Console.WriteLine($"Perfect {pro.Perfect}, Good {pro.Good}, Miss {pro.Miss}, Combo {pro.Combo}");
Console.WriteLine($"Combo shown: {Scene.Shown("Hundreds")} {Scene.Shown("Tens")} {Scene.Shown("Ones")}");
