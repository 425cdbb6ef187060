using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start with typed commands and gives back what it printed.</summary>
public static class Run
{
	public static string Cmd(string commands, bool fresh = true)
	{
		var output = new StringWriter();
		var old = Console.Out;
		Console.SetOut(output);
		try
		{
			if (fresh) Host.Run(new StringReader(commands));
			else Host.Commands(new StringReader(commands));
		}
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	/// <summary>Starts, goes on to the level named and carries out the commands there.</summary>
	public static string Level(string name, string commands)
	{
		Cmd("wait 0.2");
		Engine.Load(name);
		return Cmd(commands, false);
	}

	/// <summary>Carries on with the commands and gives back the screen after them.</summary>
	public static string Screen(string commands) { return Cmd(commands + "\nscreen", false); }

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}
