// Runs the host example in this process on made-up input and keeps what it prints.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A fresh folder for a test's files (link lists, prefs).</summary>
	public static string Folder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "tiki-tests-" + Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}

	/// <summary>Starts GAME at the Loading level with no links and fresh prefs, runs the commands and returns the output.</summary>
	public static string Run(string game, string commands, params string[] options)
	{
		Loading.isConnected = 0;
		State.Reset_Static_Vars();
		State.Reset_Duck_Win_Icons();
		Loading.urlStr = "file:///nonexistent";
		string[] args = new string[options.Length + 3];
		args[0] = game;
		args[1] = "--prefs";
		args[2] = Path.Combine(Folder(), "prefs.txt");
		options.CopyTo(args, 3);
		StringWriter output = new StringWriter();
		Host.Run(args, new StringReader(commands), output);
		return output.ToString();
	}
}
