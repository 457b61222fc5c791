// Starts the game on the engine stand-in: dotnet run --project example -- [scene] [--prefs FILE] [--seed N],
// then reads one command a line from standard input (see the README).
using System;
using UnityEngine;

string scene = "GamePlay", prefs = "playerprefs.txt";
int? seed = null;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--prefs") prefs = args[++i];
    else if (args[i] == "--seed") seed = int.Parse(args[++i]);
    else scene = args[i];
}
Commands.Start(scene, prefs, seed);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
