// The console host: plays Unity's part for the game. Reads one command a line until the input
// ends or the game quits.
using System;

public static class Program
{
	public static void Main ()
	{
		GameHost host = new GameHost ();
		host.Start ();
		string line;
		while (!host.HasQuit && (line = Console.ReadLine ()) != null) {
			host.Run (line);
		}
	}
}
