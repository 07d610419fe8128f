// The start: plays Unity's part for the first scene (the splash) against the server stand-in.
using System;

static class Program
{
	static void Main()
	{
		Console.WriteLine("splash scene: not yet wired (start issue)");
	}
}
