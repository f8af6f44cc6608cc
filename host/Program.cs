using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: Unity's part on a console. Save folder: $RUNNER_SAVE, else ~/.runner-save.
/// Commands come from the files named on the command line, else from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string save = Environment.GetEnvironmentVariable("RUNNER_SAVE");
		if (string.IsNullOrEmpty(save))
			save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-save");
		Directory.CreateDirectory(save);
		Start(save);
		Commands commands = new Commands();
		foreach (string line in Lines(args))
		{
			string output;
			try { output = commands.Run(line); }
			catch (Exception e) { output = "error: " + (e.InnerException ?? e).Message; }
			if (output.Length > 0) Console.Write(output.EndsWith("\n") ? output : output + "\n");
			if (commands.Quit) break;
		}
	}

	/// <summary>Points the engine at the save folder and the Resources beside the program, and loads the first scene.</summary>
	public static void Start(string save)
	{
		Application.persistentDataPath = save;
		Engine.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevelNow(Scenes.First);
	}

	static IEnumerable<string> Lines(string[] files)
	{
		if (files.Length == 0)
		{
			string line;
			while ((line = Console.ReadLine()) != null) yield return line;
		}
		foreach (string f in files)
			foreach (string line in File.ReadAllLines(f)) yield return line;
	}
}
