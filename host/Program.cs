// The start: does Unity's part for the game's scripts. It builds the scene the game asks for, runs frames of
// 1/30 s of simulated time and takes the player's taps and keys from standard input (see README).
using System;

static class Program
{
	static void Main()
	{
		var session = new Session(Console.Out);
		session.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!session.Execute(line))
				break;
		}
	}
}
