using System;
using UnityEngine;

/// <summary>
/// Starts the scene and reads commands from standard input, one a line. A line printed again
/// and again in a row is shown once, with how many times it came.
/// </summary>
public static class Program
{
	static string last;
	static int repeats;

	public static void Main()
	{
		EngineHost.Printer = line =>
		{
			if (line == last)
			{
				repeats++;
				return;
			}
			Flush();
			Console.WriteLine(line);
			last = line;
		};
		DemoScene.Start();
		Flush();
		Console.WriteLine("Main menu ready. " + Host.Help);
		string input;
		while ((input = Console.ReadLine()) != null)
		{
			Flush();
			last = null;
			Console.WriteLine("> " + input);
			if (!Host.Execute(input))
				break;
		}
		Flush();
	}

	static void Flush()
	{
		if (repeats > 0)
			Console.WriteLine("  (the line above came " + repeats + " more times)");
		repeats = 0;
	}
}
