using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program and types its commands, as the player does, keeping what it prints.</summary>
public static class Player
{
	/// <summary>A new run of the program; firstRun: with no saved data.</summary>
	public static string Start(bool firstRun)
	{
		if (firstRun) PlayerPrefs.DeleteAll();
		return Capture(Program.Start);
	}

	public static string Do(params string[] commands)
	{
		return Capture(() => Array.ForEach(commands, Program.Command));
	}

	/// <summary>The first run, on to the Game scene with the vehicle in place.</summary>
	public static void Drive()
	{
		Start(true);
		Do("click Play", "wait 2.5");
	}

	public static string Text(string path)
	{
		return Program.Find(path).GetComponent<UILabel>().text;
	}

	public static int Count(string name)
	{
		return Host.objects.Count(o => o.name == name);
	}

	public static string Capture(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
