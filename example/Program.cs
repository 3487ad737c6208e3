// Starts the game in scene Logo and plays one command a line from standard input (see README.md).
using System;

var game = new Game();
Console.WriteLine(game.Status());
for (string line; (line = Console.ReadLine()) != null;)
    if (line.Trim() != "") Console.WriteLine(game.Run(line));
