// The start: plays the Unity player's part, one action a line from standard input (see README).
using System;

Host.Start();
string line;
while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
    Host.Act(line);
