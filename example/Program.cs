// The start: loads the hangar, then reads one command a line until its input ends or the game quits.
using System;
using UnityEngine;

Host.Start();
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    Host.Execute(line);
}
PlayerPrefs.Save();
