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

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}
